/*
 * Carries a push notification enabled state together with an optional error message.
 */
namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public class CanReceivePushNotificationsResult
    {
        public PushNotificationEnabledState State { get; set; }
        public string ErrorMessage { get; set; }
    }
}
