/*
 * Prism event with no payload, signalling that a session completed.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class SessionCompletedEvent : PubSubEvent
    {
        public SessionCompletedEvent() : base()
        {

        }
    }
}
