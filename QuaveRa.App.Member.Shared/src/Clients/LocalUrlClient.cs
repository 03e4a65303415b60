using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Urls;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Providers.JsonConfigProvider;

namespace QuaveRa.App.Member.Shared.Clients
{
    /// <summary>
    /// Serves the URL map from the embedded local configuration (Resources.Config.Urls.json, a
    /// dictionary of URL key to URL) instead of the URL discovery service; used while the
    /// UseUrlsFromLocalConfig switch is on. Its keys stand in for the discovery service's keys.
    /// </summary>
    public sealed class LocalUrlClient : ILocalUrlClient
    {
        private const string ResourceId = "Resources.Config.Urls.json";

        private readonly IJsonConfigProvider _jsonConfigProvider;
        private IDictionary<string, string> _localUrls;

        public LocalUrlClient(IJsonConfigProvider jsonConfigProvider)
        {
            _jsonConfigProvider = jsonConfigProvider;
        }

        private IDictionary<string, string> LocalUrls =>
            _localUrls ?? (_localUrls = _jsonConfigProvider.GetConfig<Dictionary<string, string>>(ResourceId) ?? new Dictionary<string, string>());

        public Task<Urls> GetUrlsAsync(CancellationToken? cancellationToken = default)
        {
            return Task.FromResult(new Urls
            {
                TranslatedUrls = new Dictionary<string, string>(LocalUrls)
            });
        }

        /// <summary>
        /// The keys served here come from the local file, not from the URL discovery service.
        /// </summary>
        public bool IsFakeUrlDiscoveryServiceKey(string urlKey)
        {
            return urlKey != null && LocalUrls.ContainsKey(urlKey);
        }
    }
}
