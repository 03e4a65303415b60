/*
 * Fetches the URL set asynchronously, and synchronously checks a URL key with
 * IsFakeUrlDiscoveryServiceKey.
 */
using QuaveRa.App.Member.Shared.AppModels.Urls;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Clients.Contracts
{
    public interface IUrlClient
    {
        Task<Urls> GetUrlsAsync(CancellationToken? cancellationToken = default);
        bool IsFakeUrlDiscoveryServiceKey(string urlKey);
    }
}
