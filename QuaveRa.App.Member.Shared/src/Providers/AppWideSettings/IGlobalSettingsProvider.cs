/*
 * Declares a read-only first-session-since-install flag and an async call to clear it.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Providers.AppWideSettings
{
    public interface IGlobalSettingsProvider
    {
        bool IsFirstSessionSinceInstall { get; }

        Task ClearFirstSession();
    }
}
