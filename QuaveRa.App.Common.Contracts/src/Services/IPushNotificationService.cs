/*
 * App-facing push contract. It checks or requests permission, with both calls yielding a
 * CanReceivePushNotificationsResult. It also displays the push settings and asynchronously
 * registers a channel from its id, name and description.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.PushNotifications;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPushNotificationService
	{
		Task<CanReceivePushNotificationsResult> CanReceivePushNotificationsAsync();
		Task<CanReceivePushNotificationsResult> RequestPushNotificationPermissionAsync();
		void DisplayPushNotificationSettings();
		Task RegisterAsync(string channelId, string channelName, string channelDescription);
	}
}
