/*
 * Prism event with no payload, signalling that member account details were reset.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class MemberAccountDetailsResetEvent : PubSubEvent
    {
        public MemberAccountDetailsResetEvent() : base()
        {

        }
    }
}
