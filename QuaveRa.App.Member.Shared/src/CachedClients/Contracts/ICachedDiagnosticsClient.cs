/*
 * Fetches the API version as a diagnostics model, with an optional cancellation token that
 * defaults to null.
 */
using QuaveRa.App.Member.Shared.AppModels.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedDiagnosticsClient
    {
        Task<ApiVersion> GetApiVersionAsync(CancellationToken? cancellationToken = default);
    }
}
