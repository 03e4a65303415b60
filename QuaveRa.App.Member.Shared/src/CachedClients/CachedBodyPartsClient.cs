/*
 * Wraps the training body-parts client so its reads go through the offline cache assistant, under
 * keys built from the method name and arguments. The completed-workout submission clears related
 * cache entries and then runs through the tracking assistant. Each overload without a token
 * forwards CancellationToken.None to the overload that takes one. The reads store the gateway
 * types as returned, without the base class mapping step.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Gateway.Clients;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public sealed class CachedBodyPartsClient : BaseCachedClient, ICachedBodyPartsClient, IBodyPartsClient
    {
        /// <summary>
        /// Holds the same instance passed to the base constructor; the reads here call it directly
        /// rather than through the base mapping helpers.
        /// </summary>
        private readonly IOfflineCacheAssistant _offlineCacheAssistant;
        private readonly IBodyPartsClient _bodyPartsClient;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly ILocalCacheManager _localCacheManager;
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;
        protected override string ApiName => "TAPI";

        public CachedBodyPartsClient(
            IOfflineCacheAssistant offlineCacheAssistant,
            IBodyPartsClient bodyPartsClient,
            ITrackingAssistant trackingAssistant,
            ILocalCacheManager localCacheManager,
            IMemoryCacheAssistant memoryCacheAssistant,
            IMapper mapper) : base(offlineCacheAssistant, mapper)
        {
            _offlineCacheAssistant = offlineCacheAssistant;
            _bodyPartsClient = bodyPartsClient;
            _trackingAssistant = trackingAssistant;
            _localCacheManager = localCacheManager;
            _memoryCacheAssistant = memoryCacheAssistant;
            // Set in the constructor so calls routed through the tracking assistant carry this
            // client's API name; the override only returns a literal, so reading it here already
            // yields "TAPI".
            _trackingAssistant.ApiName = ApiName;
        }
        

        public Task<List<FitnessTagData>> GetBodyPartCategoriesAsync()
        {
            return GetBodyPartCategoriesAsync(CancellationToken.None);
        }

        public Task<List<FitnessTagData>> GetBodyPartCategoriesAsync(CancellationToken cancellationToken)
        {
            var cacheKey = GetCacheKey(nameof(GetBodyPartCategoriesAsync));
            // Categories are cached under the Week profile, and the key is
            // "GetBodyPartCategoriesAsync-" because no parameters are passed.
            return _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName, cacheKey, QuaveRa.App.Common.Contracts.Caching.CacheProfile.Week, async () => await _bodyPartsClient.GetBodyPartCategoriesAsync(cancellationToken));
        }

        public Task<BodyPartWorkoutsData> GetWorkoutsByBodyPartAsync(string bodyPartId)
        {
            return GetWorkoutsByBodyPartAsync(bodyPartId, CancellationToken.None);
        }


        public Task<BodyPartWorkoutsData> GetWorkoutsByBodyPartAsync(string bodyPartId, CancellationToken cancellationToken)
        {
            var cacheKey = GetCacheKey(nameof(GetWorkoutsByBodyPartAsync), bodyPartId);
            return _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName, cacheKey, QuaveRa.App.Common.Contracts.Caching.CacheProfile.Week, async () => await _bodyPartsClient.GetWorkoutsByBodyPartAsync(bodyPartId, cancellationToken));
        }

        public Task<List<MemberCompletedIndividualWorkoutData>> GetMemberCompletedIndividualWorkoutsAsync(DateTime? fromDate, DateTime? toDate)
        {
            return GetMemberCompletedIndividualWorkoutsAsync(fromDate, toDate, CancellationToken.None);
        }

        public Task<List<MemberCompletedIndividualWorkoutData>> GetMemberCompletedIndividualWorkoutsAsync(DateTime? fromDate, DateTime? toDate, CancellationToken cancellationToken)
        {
            // A missing date becomes null and then empty text in the key, while a present date
            // uses its current-culture ToString form. Both dates null give
            // "GetMemberCompletedIndividualWorkoutsAsync--". This history is cached under the Day
            // profile rather than Week.
            var cacheKey = GetCacheKey(nameof(GetMemberCompletedIndividualWorkoutsAsync), fromDate?.ToString(), toDate?.ToString());
            return _offlineCacheAssistant.GetFromCacheConnectionSafe(ApiName, cacheKey, QuaveRa.App.Common.Contracts.Caching.CacheProfile.Day, async () => await _bodyPartsClient.GetMemberCompletedIndividualWorkoutsAsync(fromDate, toDate, cancellationToken));
        }

        public Task SubmitMemberCompletedIndividualWorkoutAsync(MemberCompletedIndividualWorkoutData workout)
        {
            return SubmitMemberCompletedIndividualWorkoutAsync(workout, CancellationToken.None);
        }

        public async Task SubmitMemberCompletedIndividualWorkoutAsync(MemberCompletedIndividualWorkoutData workout, CancellationToken cancellationToken)
        {
            // Both caches are cleared before the submission is tracked, so they are emptied even
            // if the submit call then fails.
            await _memoryCacheAssistant.InvalidateAsync("GetAllSessionsDuringHistoryWeekRange");
            // Two nulls reproduce the key the read above builds when both dates are null, so only
            // that unfiltered entry is removed here; date-ranged entries keep their own keys.
            await _localCacheManager.InvalidateAsync(GetCacheKey(nameof(GetMemberCompletedIndividualWorkoutsAsync), null, null));
            await _trackingAssistant.Track(async () => await _bodyPartsClient.SubmitMemberCompletedIndividualWorkoutAsync(workout, cancellationToken), GetCacheKey(nameof(SubmitMemberCompletedIndividualWorkoutAsync)));
        }
    }
}
