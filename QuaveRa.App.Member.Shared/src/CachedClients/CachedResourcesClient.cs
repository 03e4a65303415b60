using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Gateway.Clients;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Implements IResourcesClient itself, so it can stand in wherever the raw resources client is
    /// expected, while adding a day-long offline cache on top.
    /// </summary>
    public sealed class CachedResourcesClient : BaseCachedClient , ICachedResourcesClient, IResourcesClient
    {
        #region Private Members

        private readonly IResourcesClient _resourcesClient;
        /// <summary>
        /// Also held by the base class; kept here so the extension method with the explicit API
        /// name can be called.
        /// </summary>
        private readonly IOfflineCacheAssistant _offlineCacheAssistant;
        private readonly ILocalCacheManager _localCacheManager;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Differs from the member-facing clients because the calls go to the training gateway; the
        /// name also scopes the cache entry.
        /// </summary>
        protected override string ApiName => "TAPI";

        #endregion

        #region Constructors

        /// <summary>
        ///     Class constructor.
        /// </summary>
        /// <param name="resourcesClient">The sdk client for resources.</param>
        /// <param name="localCacheManager">The local cache manager.</param>
        /// <param name="offlineCacheAssistant">The offline cache assistant.</param>
        /// <param name="mapper">The mapper used to convert data.</param>
        public CachedResourcesClient(IResourcesClient resourcesClient, ILocalCacheManager localCacheManager , IOfflineCacheAssistant offlineCacheAssistant, IMapper mapper) :
            base(offlineCacheAssistant, mapper)
        {
            _resourcesClient = resourcesClient;
            _localCacheManager = localCacheManager;
            _offlineCacheAssistant = offlineCacheAssistant;
        }

        #endregion

        #region IResourcesClient Members

        /// <summary>
        ///     Gets all of the metadata associated with a member.
        /// </summary>
        public Task<ResourceMetadataData> MetadataAsync()
        {
            // Delegates so both overloads share a single cache entry.
            return MetadataAsync(CancellationToken.None);
        }

        /// <summary>
        ///     Gets all of the metadata associated with a member.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public Task<ResourceMetadataData> MetadataAsync(CancellationToken cancellationToken)
        {
            // Cached for a day under this client's API name plus the method name; the token only
            // affects the network fetch, not a cache hit.
            return _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName, nameof(MetadataAsync), CacheProfile.Day, async () => await _resourcesClient.MetadataAsync(cancellationToken));
        }

        /// <summary>
        ///     Invalidates the cached model.
        /// </summary>
        public Task InvalidateAsync()
        {
            // Clears only the local cache manager's entry under the same method name used when
            // caching.
            return _localCacheManager.InvalidateAsync(nameof(MetadataAsync));
        }

        #endregion
    }
}
