/*
 * Gives member-app code a cached view of the URL list for the active brand and culture. Each call
 * builds a cache key from the brand identifier and the current culture. It then hands the key, the
 * URL cache profile and a delegate that calls the gateway to the base class's cache helper, which
 * maps the fetched data to the app model.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Urls;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Corporate;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public class CachedUrlV2Client : BaseCachedClient, ICachedUrlV2Client, IUrlClient
    {
        private readonly IUrlsV2Client _urlClient;
        private readonly IGroupBrandProvider _groupBrandProvider;
        private readonly ICultureService _cultureService;

        protected override string ApiName => "CAPI";

        public CachedUrlV2Client(IUrlsV2Client urlClient,
            IGroupBrandProvider groupBrandProvider,
            ICultureService cultureService,
            IOfflineCacheAssistant offlineCacheAssistant,
            IMapper mapper) : base(offlineCacheAssistant, mapper)
        {
            _urlClient = urlClient;
            _groupBrandProvider = groupBrandProvider;
            _cultureService = cultureService;
        }

        public Task<Urls> GetUrlsAsync(CancellationToken? cancellationToken = default)
        {
            // Brand and culture are read on every call, so the key follows whichever brand is
            // active at that moment.
            var activeBrand = _groupBrandProvider.GetActiveGroupBrand();
            var brandId = activeBrand.Brand.Identifier;
            return GetMappedDataFromCache<UrlsData, Urls>
            (
                GetCacheKey(nameof(GetUrlsAsync), $"{brandId}-{_cultureService.CurrentCulture}")
                , WellKnownCacheProfiles.Urls.GetUrls
                , async () => await _urlClient.GetAllUrlsAsync(cancellationToken ?? CancellationToken.None).
                    ConfigureAwait(false)
            );
        }

        /// <summary>
        /// Always returns false, so no URL key is treated as a fake discovery-service key.
        /// </summary>
        public bool IsFakeUrlDiscoveryServiceKey(string urlKey) => false;
    }
}
