/*
 * Exposes a first-session-since-install flag and an asynchronous method to clear it.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IGlobalSettingsProvider
	{
		bool IsFirstSessionSinceInstall { get; }
		Task ClearFirstSession();
	}
}
