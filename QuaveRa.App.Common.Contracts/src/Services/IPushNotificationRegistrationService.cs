/*
 * Registration-side push contract: a permission check, access to a token typed as object,
 * initialisation with an id, a name and an optional description, and an enable step. The two token
 * send/delete methods are marked obsolete.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.PushNotifications;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPushNotificationRegistrationService
	{
		Task<CanReceivePushNotificationsResult> CanReceivePushNotificationsAsync();
		object PushNotificationToken { get; }
		/// <summary>
		/// ObsoleteAttribute without its error flag, so existing callers still build but receive a
		/// warning.
		/// </summary>
		[System.Obsolete("To be removed once we enable Braze")]
		Task SendPushNotificationTokenAsync(object token);
		[System.Obsolete("To be removed once we enable Braze")]
		Task DeletePushNotificationTokenAsync();

		Task InitialiseAsync(string id, string name, string description = null);
		Task EnableAsync();
	}
}
