/*
 * Async members yield a navigation path or prepare data; the foreground broadcast and Reset are
 * synchronous.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPushNotificationNavigationService
	{
		Task<string> GetPathAndPrepareDataAsync();
		Task PrepareDataAsync();

		void BroadcastForegroundPushNotification();
		void Reset();
	}
}
