/*
 * Prism event with no payload, signalling that dashboard messages changed.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class DashboardMessagesChangedEvent : PubSubEvent
    {
        public DashboardMessagesChangedEvent() : base()
        {

        }
    }
}
