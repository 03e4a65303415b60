/*
 * Puts a cache in front of the training plans gateway client. Each read hands the offline cache
 * assistant the API name, a key from GetCacheKey built from the method name and its arguments, a
 * profile and a delegate that calls the gateway. Each write goes through the tracking assistant
 * and then clears the cache entries whose keys match the data it changed. Reads and writes must
 * build keys the same way, because invalidation works only by recomputing the read's key. No call
 * here can be cancelled; every gateway call gets CancellationToken.None.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.App.Common.Contracts.Caching;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Cache.New;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Gateway.Clients;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Wraps the training plans gateway client. The plan catalogue (goals, levels, frequencies,
    /// plans) is cached for a day; the member's settings, plans and workouts for half a day, and
    /// every write clears the cached member data it changes.
    /// </summary>
    public sealed class CachedTrainingPlansClient : BaseCachedClient, ICachedTrainingPlansClient
    {
        private const CacheProfile CatalogueCacheProfile = CacheProfile.Day;
        /// <summary>
        /// The member profile covers settings, member plans and workouts, which are everything the
        /// write methods invalidate; the catalogue profile covers the rest.
        /// </summary>
        private const CacheProfile MemberCacheProfile = CacheProfile.HalfDay;

        private readonly ITrainingPlansClient _trainingPlansClient;
        private readonly ILocalCacheManager _localCacheManager;
        private readonly ITrackingAssistant _trackingAssistant;
        /// <summary>
        /// A second cache, used only to drop the session history list after a workout is posted.
        /// </summary>
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;

        protected override string ApiName => "TAPI";

        public CachedTrainingPlansClient(ITrainingPlansClient trainingPlansClient,
            IOfflineCacheAssistant offlineCacheAssistant,
            ILocalCacheManager localCacheManager,
            ITrackingAssistant trackingAssistant,
            IMemoryCacheAssistant memoryCacheAssistant,
            IMapper mapper)
            : base(offlineCacheAssistant, mapper)
        {
            _trainingPlansClient = trainingPlansClient;
            _localCacheManager = localCacheManager;
            _trackingAssistant = trackingAssistant;
            _memoryCacheAssistant = memoryCacheAssistant;
            // Sets "TAPI" on the injected assistant, so every tracked write from this client is
            // tagged with it.
            _trackingAssistant.ApiName = ApiName;
        }

        /// <summary>
        /// One entry holds the whole goal list; the delegate runs only the gateway call, and
        /// everything else is left to the assistant.
        /// </summary>
        public Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync() =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanGoalsAsync)),
                CatalogueCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanGoalsAsync(CancellationToken.None));

        /// <summary>
        /// The goal id is part of the key, so each goal is cached separately.
        /// </summary>
        public Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string goalId) =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanGoalAsync), goalId),
                CatalogueCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanGoalAsync(goalId, CancellationToken.None));

        public Task<List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync() =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanLevelsAsync)),
                CatalogueCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanLevelsAsync(CancellationToken.None));

        public Task<List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync() =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanFrequenciesAsync)),
                CatalogueCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanFrequenciesAsync(CancellationToken.None));

        /// <summary>
        /// Keyed by goal and level together, so each pair of ids has its own entry and clearing one
        /// never clears another.
        /// </summary>
        public Task<List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId) =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanPlansAsync), goalId, levelId),
                CatalogueCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanPlansAsync(goalId, levelId, CancellationToken.None));

        public Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string planId) =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanPlanAsync), planId),
                CatalogueCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanPlanAsync(planId, CancellationToken.None));

        /// <summary>
        /// The key has no id in it, only the method name, so one entry holds the settings.
        /// </summary>
        public Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync() =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanMemberSettingsAsync)),
                MemberCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanMemberSettingsAsync(CancellationToken.None));

        public async Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings)
        {
            await _trackingAssistant.Track(async () => await _trainingPlansClient.SetTrainingPlanMemberSettingsAsync(settings, CancellationToken.None),
                nameof(SetTrainingPlanMemberSettingsAsync));

            // The entry is cleared after the tracked call has completed, and the key is rebuilt
            // exactly as the read builds it.
            await _localCacheManager.InvalidateAsync(GetCacheKey(nameof(GetTrainingPlanMemberSettingsAsync)));
        }

        public Task<List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync() =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanMemberPlansAsync)),
                MemberCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanMemberPlansAsync(CancellationToken.None));

        public Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId) =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanMemberPlanAsync), memberPlanId),
                MemberCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanMemberPlanAsync(memberPlanId, CancellationToken.None));

        /// <summary>
        /// Returns the gateway's started plan as it comes, without caching it.
        /// </summary>
        public async Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan)
        {
            var started = await _trackingAssistant.Track(async () => await _trainingPlansClient.StartTrainingPlanMemberPlanAsync(plan, CancellationToken.None),
                nameof(StartTrainingPlanMemberPlanAsync));

            // Starting a plan adds to the member's plan list, so that list's entry is cleared;
            // cached single plans and workouts are left alone.
            await _localCacheManager.InvalidateAsync(GetCacheKey(nameof(GetTrainingPlanMemberPlansAsync)));

            return started;
        }

        public async Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update)
        {
            var updated = await _trackingAssistant.Track(async () => await _trainingPlansClient.UpdateTrainingPlanMemberPlanAsync(memberPlanId, update, CancellationToken.None),
                nameof(UpdateTrainingPlanMemberPlanAsync));

            await _localCacheManager.InvalidateAsync(GetCacheKey(nameof(GetTrainingPlanMemberPlansAsync)));
            // The update changes both the list and the one plan, so both keys are cleared. For id
            // "p1", the second key is built from the single-plan method name and "p1".
            await _localCacheManager.InvalidateAsync(GetCacheKey(nameof(GetTrainingPlanMemberPlanAsync), memberPlanId));

            return updated;
        }

        /// <summary>
        /// Null and an empty id share one key, the all-plans list, and any other id gets its own
        /// entry. The gateway still receives the id as passed, null included.
        /// </summary>
        public Task<List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId = null) =>
            OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName,
                GetCacheKey(nameof(GetTrainingPlanMemberWorkoutsAsync), memberPlanId ?? string.Empty),
                MemberCacheProfile,
                async () => await _trainingPlansClient.GetTrainingPlanMemberWorkoutsAsync(memberPlanId, CancellationToken.None));

        public async Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout)
        {
            await _trackingAssistant.Track(async () => await _trainingPlansClient.PostTrainingPlanMemberWorkoutAsync(workout, CancellationToken.None),
                nameof(PostTrainingPlanMemberWorkoutAsync));

            // The completed workout shows in the plan's list, in the all-plans list and in the
            // session history built from it.
            await _localCacheManager.InvalidateAsync(GetCacheKey(nameof(GetTrainingPlanMemberWorkoutsAsync), workout.MemberPlanId ?? string.Empty));
            // The all-plans list also holds the new workout, so it is cleared as well. When the
            // workout has no MemberPlanId, both calls clear this same entry.
            await _localCacheManager.InvalidateAsync(GetCacheKey(nameof(GetTrainingPlanMemberWorkoutsAsync), string.Empty));
            // The key is the enum member's name, the nameof form the history keys use; only the
            // memory cache is cleared for it.
            await _memoryCacheAssistant.InvalidateAsync(nameof(HistoryCacheNames.GetAllSessionsDuringHistoryWeekRange));
        }
    }
}
