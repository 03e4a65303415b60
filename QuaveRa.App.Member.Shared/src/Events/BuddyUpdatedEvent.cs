/*
 * Prism event with no payload, published when a buddy is updated.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class BuddyUpdatedEvent : PubSubEvent
    {
        public BuddyUpdatedEvent() : base()
        {

        }
    }
}
