/*
 * IUrlService loads Urls asynchronously with an optional nullable cancellation token and exposes
 * them; IUrlsCache holds a settable Urls value.
 */
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Urls;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    public interface IUrlService
    {
        Task LoadDataAsync(CancellationToken? cancellationToken = null);

        Urls Urls { get; }

        bool IsFakeUrlDiscoveryServiceKey(string urlKey);
    }

    public interface IUrlsCache
    {
        Urls Urls { get; set; }
    }
}
