/*
 * Caches the member's buddy list and share link from the V2 buddies gateway, mapping BuddyData and
 * TranslatedUrlData into app models through the base helpers. Buddy deletion goes through the
 * tracking assistant. Neither read passes a refresh predicate, so the optional argument stays
 * null. InvalidateMemberBuddiesAsync removes the list entry by the same key the list read uses.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.AppModels.Buddies;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public sealed class CachedBuddiesClient : BaseCachedClient, ICachedBuddiesClient
    {
        private readonly IBuddiesV2Client _buddiesV2Client;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly ILocalCacheManager _localCacheManager;

        protected override string ApiName => "CAPI";

        public CachedBuddiesClient(IBuddiesV2Client buddiesV2Client,
            ITrackingAssistant trackingAssistant,
            ILocalCacheManager localCacheManager,
            IOfflineCacheAssistant offlineCacheAssistant,
            IMapper mapper) : base(offlineCacheAssistant, mapper)
        {
            _buddiesV2Client = buddiesV2Client;
            _trackingAssistant = trackingAssistant;
            _localCacheManager = localCacheManager;
            _trackingAssistant.ApiName = ApiName;
        }

        public Task<List<Buddy>> GetMemberBuddiesAsync(CancellationToken? cancellationToken = null)
        {
            // The key is the bare method name, without GetCacheKey's trailing hyphen, and must
            // stay equal to the string InvalidateMemberBuddiesAsync removes.
            var cacheKey = nameof(GetMemberBuddiesAsync);
            return GetMappedDataFromCache<List<BuddyData>, List<Buddy>>(cacheKey, WellKnownCacheProfiles.Buddies.GetMemberBuddies,
                async () => await _buddiesV2Client.GetMemberBuddiesAsync(cancellationToken ?? CancellationToken.None));
        }

        public Task DeleteBuddyAsync(string buddyId, CancellationToken? cancellationToken = null)
        {
            // The tracking key is the method name alone and does not include buddyId; a null token
            // becomes CancellationToken.None.
            return _trackingAssistant.Track(async () => await _buddiesV2Client.DeleteBuddyAsync(buddyId, cancellationToken ?? CancellationToken.None), nameof(DeleteBuddyAsync));
        }

        public Task<TranslatedUrl> GetBuddyShareLinkAsync(CancellationToken? cancellationToken = null)
        {
            var cacheKey = nameof(GetBuddyShareLinkAsync);
            // The share link is cached under its own profile and key, and this class has no method
            // that invalidates it.
            return GetMappedDataFromCache<TranslatedUrlData, TranslatedUrl>(cacheKey, WellKnownCacheProfiles.Buddies.GetBuddyShareLink,
                async () => await _buddiesV2Client.GetBuddyShareLinkAsync(cancellationToken ?? CancellationToken.None));
        }

        public Task InvalidateMemberBuddiesAsync()
        {
            return _localCacheManager.InvalidateAsync(nameof(GetMemberBuddiesAsync));
        }
    }
}
