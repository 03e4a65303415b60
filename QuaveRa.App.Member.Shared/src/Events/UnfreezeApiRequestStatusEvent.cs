/*
 * Prism event carrying an UnfreezeApiRequestStatus value to its subscribers.
 */
using Prism.Events;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Events
{
    public class UnfreezeApiRequestStatusEvent : PubSubEvent<UnfreezeApiRequestStatus>
    {
        public UnfreezeApiRequestStatusEvent() : base()
        {

        }
    }
}
