/*
 * Prism event with no payload, signalling that the dashboard was updated.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class DashboardUpdatedEvent : PubSubEvent
    {
        public DashboardUpdatedEvent() : base()
        {

        }
    }
}
