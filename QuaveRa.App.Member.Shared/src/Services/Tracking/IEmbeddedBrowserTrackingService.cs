/*
 * Embedded browser sessions: initialise one for a URL, then publish it, optionally with the final
 * URL and flags for manual close or interruption.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Tracking
{
    public interface IEmbeddedBrowserTrackingService
    {
        Task<string> GetUrlDiscoveryServiceKeyAsync();

        Task<string> InitialiseSessionAsync(string url);

        Task PublishSessionAsync(string finalUrl = null, bool isClosedManually = false, bool isInterrupted = false);
    }
}
