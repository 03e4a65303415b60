/*
 * Prism event with no payload, signalling that dashboard tiles are ready.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class DashboardTilesReadyEvent : PubSubEvent
    {
        public DashboardTilesReadyEvent() : base()
        {

        }
    }
}
