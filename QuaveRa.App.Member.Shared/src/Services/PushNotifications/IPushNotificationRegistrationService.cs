/*
 * Push registration. InitialiseAsync takes a channel id, a name and an optional description;
 * EnableAsync takes no arguments; the permission check returns the shared result type.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public interface IPushNotificationRegistrationService
    {
        Task<CanReceivePushNotificationsResult> CanReceivePushNotificationsAsync();

        object PushNotificationToken { get; }

        Task InitialiseAsync(string id, string name, string description = null);

        Task EnableAsync();
    }
}
