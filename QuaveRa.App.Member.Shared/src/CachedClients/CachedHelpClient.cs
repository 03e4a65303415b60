using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using QuaveRa.Api.Contracts.V1;
using QuaveRa.Api.Gateway.V1.Clients;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// A client used to get information from the API related to help and support.
    /// </summary>
    public sealed class CachedHelpClient : ICachedHelpClient, IHelpClient
    {
        /// <summary>
        /// Unlike the other clients, this one takes the cache assistant directly instead of going
        /// through BaseCachedClient.
        /// </summary>
        private readonly IOfflineCacheAssistant _offlineCacheAssistant;
        private readonly IHelpClient _helpClient;

        protected string ApiName => "CAPI";

        /// <summary>
        /// A client used to get information from the API related to help and support.
        /// </summary>
        public CachedHelpClient(IOfflineCacheAssistant offlineCacheAssistant, IHelpClient helpClient)
        {
            _offlineCacheAssistant = offlineCacheAssistant;
            _helpClient = helpClient;
        }
        /// <summary>
        /// Gets the response from the liveChat Api endpoint.
        /// </summary>
        /// <returns>The response from the liveChat Api endpoint.</returns>
        public async Task<LiveChatData> GetLiveChatAsync()
        {
            // This overload cannot be cancelled.
            return await GetLiveChatAsync(CancellationToken.None);
        }

        /// <summary>
        /// Gets the response from the liveChat Api endpoint.
        /// </summary>
        /// <returns>The response from the liveChat Api endpoint.</returns>
        /// <param name="cancellationToken">Cancellation token</param>
        public async Task<LiveChatData> GetLiveChatAsync(CancellationToken cancellationToken)
        {
            // This replaces the process-wide Json.NET default settings on every call, so it
            // affects all JsonConvert use that relies on the defaults, not only this client. It
            // sets up NodaTime types to use the Tzdb time zones.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);

            // The cache key is the method name alone, so there is one shared entry, kept for the
            // CacheProfile.Day profile.
            return await _offlineCacheAssistant
                .GetFromCacheConnectionSafe(
                    ApiName,
                    nameof(GetLiveChatAsync),
                    CacheProfile.Day,
                    async () => await _helpClient.GetLiveChatAsync(cancellationToken));
        }
    }
}
