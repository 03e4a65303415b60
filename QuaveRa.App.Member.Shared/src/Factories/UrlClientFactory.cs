/*
 * Selects the URL client from a feature switch, choosing either the local-config client or the
 * cached V2 client.
 */
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Shared.Factories
{
    public class UrlClientFactory : IUrlClientFactory
    {
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly ICachedUrlV2Client _cachedUrlV2Client;
        private readonly ILocalUrlClient _localUrlClient;

        /// <summary>
        /// Evaluated on every read, so a switch change applies to the next access. A client a
        /// caller has already obtained is not swapped.
        /// </summary>
        public IUrlClient UrlClient => _featureSwitchProvider.Other.UseUrlsFromLocalConfig
            ? (IUrlClient) _localUrlClient
            : _cachedUrlV2Client;

        public UrlClientFactory(IFeatureSwitchProvider featureSwitchProvider, ICachedUrlV2Client cachedUrlV2Client,
            ILocalUrlClient localUrlClient)
        {
            _cachedUrlV2Client = cachedUrlV2Client;
            _localUrlClient = localUrlClient;
            _featureSwitchProvider = featureSwitchProvider;
        }
    }
}
