using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.Api.Gateway.V2.Clients;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Wraps the messages gateway client; the global and gym messages are cached under their method
    /// names (the gym message also under its gym id), while the upgrade message is fetched fresh on
    /// every call.
    /// </summary>
    public sealed class CachedMessagesClient : BaseCachedClient , ICachedMessagesClient
    {
        #region Private Members

        private readonly IMessagesV2Client _messagesClient;

        private readonly ITrackingAssistant _trackingAssistant;
        private readonly ILocalCacheManager _localCacheManager;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Passed to the tracking assistant in the constructor, so tracked calls from this client
        /// are reported under this name.
        /// </summary>
        protected override string ApiName => "CAPI";

        #endregion

        #region Constructors

        /// <summary>
        ///     Class constructor.
        /// </summary>
        public CachedMessagesClient(ILocalCacheManager localCacheManager, IMessagesV2Client messagesV2Client , IOfflineCacheAssistant offlineCacheAssistant, IMapper mapper, ITrackingAssistant trackingAssistant) :
            base(offlineCacheAssistant, mapper)
        {
            _localCacheManager = localCacheManager;
            _messagesClient = messagesV2Client;
            _trackingAssistant = trackingAssistant;
            _trackingAssistant.ApiName = ApiName;
        }

        #endregion

        #region ICachedMessagesClient Members

        /// <summary>
        ///     Gets the global message.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public Task<UrlMessage> GetGlobalMessageAsync(CancellationToken? cancellationToken = null)
        {
            // Keyed only by method name, so one cached global message serves every caller until it
            // expires or InvalidateNotificationsAsync runs.
            return GetMappedDataFromCache<UrlMessageData, UrlMessage>(nameof(GetGlobalMessageAsync),
                                                                      WellKnownCacheProfiles.Messages.GetGlobalMessage,
                                                                    async () => await _messagesClient.GetGlobalMessageAsync(cancellationToken ?? CancellationToken.None));
        }

        /// <summary>
        ///     Gets the message for app upgrades.
        /// </summary>
        /// <param name="appVersion">The current app version</param>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public async Task<MessageId> GetAppUpgradeMessageAsync(string appVersion, CancellationToken? cancellationToken = null)
        {
            // Tracked but not cached, because the reply depends on appVersion; the true flag
            // differs from the false used for the unfreeze and submit calls.
            var result = await _trackingAssistant.Track(async () => await _messagesClient.GetAppUpgradeMessageAsync(appVersion, cancellationToken ?? CancellationToken.None),
                                                          nameof(GetAppUpgradeMessageAsync),
                                                          true);

            // Maps the gateway data model to the app model, the step the cached getters perform
            // inside their helper.
            return MapData<MessageIdData, MessageId>(result);
        }

        /// <summary>
        ///     Gets the message for the supplied Gym.
        /// </summary>
        /// <param name="gymId">The Gym Id.</param>
        /// <param name="cancellationToken">The cancellation token to use.</param>
        public Task<Message> GetGymMessageAsync(int gymId, CancellationToken? cancellationToken = null)
        {
            // The key includes gymId, so each gym's message is cached separately until the entry
            // expires or is invalidated.
            var cacheKey = GetCacheKey(nameof(GetGymMessageAsync), gymId.ToString());
            return GetMappedDataFromCache<MessageData, Message>(cacheKey,
                                                                WellKnownCacheProfiles.Messages.GetGymMessage,
                                                                async () => await _messagesClient.GetGymMessageAsync(gymId, cancellationToken ?? CancellationToken.None));
        }

        /// <summary>
        ///     Invalidates any notifications from the cache.
        /// </summary>
        public async Task InvalidateNotificationsAsync()
        {
            // Only the local cache manager is cleared here, whereas the membership client also
            // clears the memory cache through the offline cache assistant.
            await _localCacheManager.InvalidateAllObjectsAsync<CacheEnvelope<Message>>();
            await _localCacheManager.InvalidateAsync(nameof(GetGlobalMessageAsync));
        }

        #endregion
    }
}
