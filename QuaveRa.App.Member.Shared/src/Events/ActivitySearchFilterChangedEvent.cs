/*
 * Prism event with no payload, signalling that the activity search filter changed.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class ActivitySearchFilterChangedEvent : PubSubEvent
    {
        public ActivitySearchFilterChangedEvent() : base()
        {

        }
    }
}
