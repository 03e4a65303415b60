/*
 * Prism event with no payload, signalling that inbox messages changed.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class InboxMessagesChangedEvent : PubSubEvent
    {
        public InboxMessagesChangedEvent() : base()
        {

        }
    }
}
