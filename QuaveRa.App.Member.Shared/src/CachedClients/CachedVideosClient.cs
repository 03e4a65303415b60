/*
 * Wraps the training videos client so that reads go through the offline cache assistant under the
 * HalfDay profile, while posts go straight to the API and then clear the local cache entries the
 * posted data changes. Overloads without a token forward CancellationToken.None. The tracking
 * assistant receives this client's API name at construction and times the two post calls.
 */
using QuaveRa.App.Common.Tracking;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Cache.New;
using QuaveRa.App.Member.Shared.Cache.New.Models;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Gateway.Clients;
using AutoMapper;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Caching;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Reads go through the offline cache keyed by method name, so every overload of one read
    /// shares a single cache entry. GetMemberVideosViewedAsync with targets reads the API directly,
    /// so only the read without targets uses the cache entry.
    /// </summary>
    public sealed class CachedVideosClient : BaseCachedClient, ICachedVideosClient
    {
        /// <summary>
        /// Passed as the per-call profile, so it sets each envelope's refresh time, not how long
        /// the local cache keeps the entry.
        /// </summary>
        private const CacheProfile MemberVideoCacheProfile = CacheProfile.HalfDay;
        private readonly IVideosClient _videosClient;
        private readonly IOfflineCacheAssistant _offlineCacheAssistant;
        private readonly ILocalCacheManager _localCacheManager;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;

        /// <summary>
        /// Used both as the maintenance-flag key inside the offline cache assistant and as the
        /// tracking assistant's API name.
        /// </summary>
        protected override string ApiName => "TAPI";

        public CachedVideosClient(IVideosClient videosClient,
            IOfflineCacheAssistant offlineCacheAssistant,
            ILocalCacheManager localCacheManager,
            ITrackingAssistant trackingAssistant,
            IMemoryCacheAssistant memoryCacheAssistant,
            IMapper mapper)
            : base(offlineCacheAssistant, mapper)
        {
            _videosClient = videosClient;
            _offlineCacheAssistant = offlineCacheAssistant;
            _localCacheManager = localCacheManager;
            _trackingAssistant = trackingAssistant;
            _memoryCacheAssistant = memoryCacheAssistant;

            _trackingAssistant.ApiName = ApiName;
        }

        public Task<List<VideoData>> GetInfoAsync() => GetInfoAsync(CancellationToken.None);

        /// <summary>
        /// The token is captured in the fetch closure, so a background refresh started by a stale
        /// hit still uses the first caller's token.
        /// </summary>
        public Task<List<VideoData>> GetInfoAsync(CancellationToken cancellationToken) =>
            _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                nameof(GetInfoAsync),
                MemberVideoCacheProfile,
                async () => await _videosClient.GetInfoAsync(cancellationToken));

        public Task<List<VideoData>> GetPopularInfoAsync() => GetPopularInfoAsync(CancellationToken.None);

        public Task<List<VideoData>> GetPopularInfoAsync(CancellationToken cancellationToken) =>
            _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                nameof(GetPopularInfoAsync),
                MemberVideoCacheProfile,
                async () => await _videosClient.GetPopularInfoAsync(cancellationToken));

        public Task<MetadataData> GetMetadataAsync() => GetMetadataAsync(CancellationToken.None);

        public Task<MetadataData> GetMetadataAsync(CancellationToken cancellationToken) =>
            _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                nameof(GetMetadataAsync),
                MemberVideoCacheProfile,
                async () => await _videosClient.GetMetadataAsync(cancellationToken));

        public Task<List<VideoMemberVideoData>> GetMemberVideosAsync() => GetMemberVideosAsync(CancellationToken.None);

        public Task<List<VideoMemberVideoData>> GetMemberVideosAsync(CancellationToken cancellationToken) =>
            _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                nameof(GetMemberVideosAsync),
                MemberVideoCacheProfile,
                async () => await _videosClient.GetMemberVideosAsync(cancellationToken));

        /// <summary>
        /// This overload passes null targets under the same key, so it shares one cache entry with
        /// the targets overload when that overload is given null.
        /// </summary>
        public Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(CancellationToken cancellationToken) =>
            _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                nameof(GetMemberVideosViewedAsync),
                MemberVideoCacheProfile,
                async () => await _videosClient.GetMemberVideosViewedAsync(null, cancellationToken));

        public Task<List<VideoMemberVideoData>> PostMemberVideosAsync(IEnumerable<VideoMemberVideoUpdateData> videos) =>
            PostMemberVideosAsync(videos, CancellationToken.None);

        /// <summary>
        /// Invalidation follows the post, so the next read of either entry fetches from the API.
        /// Only the local cache is cleared here, not the memory layer.
        /// </summary>
        public async Task<List<VideoMemberVideoData>> PostMemberVideosAsync(IEnumerable<VideoMemberVideoUpdateData> videos, CancellationToken cancellationToken)
        {
            List<VideoMemberVideoData> updated = null;
            await _trackingAssistant.Track(async () => updated = await _videosClient.PostMemberVideosAsync(videos, cancellationToken), nameof(PostMemberVideosAsync));

            // Both keys are method names because the read methods cache under nameof of
            // themselves.
            await _localCacheManager.InvalidateAsync(nameof(GetMemberVideosAsync));
            await _localCacheManager.InvalidateAsync(nameof(GetMemberVideosViewedAsync));

            return updated;
        }

        public Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video) =>
            PostMemberVideoViewedAsync(video, CancellationToken.None);

        /// <summary>
        /// Unlike PostMemberVideosAsync, this method clears the caches before posting, and it also
        /// clears a memory-cache entry.
        /// </summary>
        public async Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video, CancellationToken cancellationToken)
        {
            // nameof yields only the member name, GetAllSessionsDuringHistoryWeekRange, so this
            // removes an entry only if it was stored under exactly that string.
            await _memoryCacheAssistant.InvalidateAsync(nameof(HistoryCacheNames.GetAllSessionsDuringHistoryWeekRange));
            
            await _localCacheManager.InvalidateAsync(nameof(GetMemberVideosAsync));
            await _localCacheManager.InvalidateAsync(nameof(GetMemberVideosViewedAsync));

            VideoMemberVideoViewedData viewed = null;
            await _trackingAssistant.Track(async () => viewed = await _videosClient.PostMemberVideoViewedAsync(video, cancellationToken), nameof(PostMemberVideoViewedAsync));

            return viewed;
        }

        public Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(IEnumerable<string> targets) =>
            GetMemberVideosViewedAsync(targets, CancellationToken.None);

        /// <summary>
        /// Null targets use the shared cache entry. Any non-null collection, even an empty one,
        /// calls the API directly with no caching, tracking or connection handling, so its
        /// exceptions reach the caller.
        /// </summary>
        public Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(IEnumerable<string> targets, CancellationToken cancellationToken) =>
            targets == null
                ? _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                    nameof(GetMemberVideosViewedAsync),
                    MemberVideoCacheProfile,
                    async () => await _videosClient.GetMemberVideosViewedAsync(targets, cancellationToken))
                : _videosClient.GetMemberVideosViewedAsync(targets, cancellationToken);
    }
}
