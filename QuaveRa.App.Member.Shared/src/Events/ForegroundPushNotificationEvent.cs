/*
 * Prism event carrying PushNotificationData for a push notification received in the foreground.
 */
using QuaveRa.App.Member.Shared.Models.Events;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class ForegroundPushNotificationEvent : PubSubEvent<PushNotificationData>
    {
        public ForegroundPushNotificationEvent() : base()
        {

        }
    }
}
