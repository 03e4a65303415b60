/*
 * Declares the push notification contract: checking and requesting permission, opening the
 * notification settings screen, and registering a channel by id, name and description, plus a
 * three-valued permission state.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public interface IPushNotificationService
    {
        Task<CanReceivePushNotificationsResult> CanReceivePushNotificationsAsync();

        Task<CanReceivePushNotificationsResult> RequestPushNotificationPermissionAsync();

        void DisplayPushNotificationSettings();

        Task RegisterAsync(string channelId, string channelName, string channelDescription);
    }

    public enum PushNotificationEnabledState
    {
        Allowed,
        Denied,
        NotKnown
    }
}
