/*
 * Serves the API version through the base mapping cache helper, converting ApiVersionData into the
 * app's ApiVersion model under the key "GetApiVersionAsync". Unlike the other clients, it holds no
 * tracking assistant or local cache manager and only reads.
 */
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.AppModels.Diagnostics;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public sealed class CachedDiagnosticsClient : BaseCachedClient, ICachedDiagnosticsClient
    {
        private readonly IDateProvider _dateProvider;
        private readonly IDiagnosticsV2Client _diagnosticsV2Client;

        protected override string ApiName => "CAPI";

        public CachedDiagnosticsClient(IOfflineCacheAssistant offlineCacheAssistant,
            IMapper mapper,
            IDateProvider dateProvider,
            IDiagnosticsV2Client diagnosticsV2Client) : base(offlineCacheAssistant, mapper)
        {
            _dateProvider = dateProvider;
            _diagnosticsV2Client = diagnosticsV2Client;
        }

        public Task<AppModels.Diagnostics.ApiVersion> GetApiVersionAsync(CancellationToken? cancellationToken = null)
        {
            var cacheKey = nameof(GetApiVersionAsync);
            // A null token becomes CancellationToken.None. The predicate asks the stored envelope,
            // using the date provider, whether its refresh time has passed, and requests an
            // immediate refresh when it has.
            return GetMappedDataFromCache<ApiVersionData, AppModels.Diagnostics.ApiVersion>(cacheKey, WellKnownCacheProfiles.Diagnostics.GetApiVersionAsync,
                async () => await _diagnosticsV2Client.GetApiVersionAsync(cancellationToken ?? CancellationToken.None),
                cachedData => cachedData.RefreshHasExpired(_dateProvider));
        }
    }
}
