/*
 * Builds the member's activity history as one list of sessions. The sources are gym visits and
 * activities, training plan workouts with their goals, completed individual workouts and viewed
 * videos, all fetched in parallel. Two public entry points each pick a start date and pass it to
 * the shared GetAllSessions, which caches each result for five minutes under the entry point's
 * name. Within GetAllSessions the sources are mapped to session types, merged, filtered to the
 * start date and sorted newest first. A third method groups that list by month and year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Models.Sessions;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Services.Sessions
{
    public class WorkoutSessionService : IWorkoutSessionService
    {
        private readonly ICachedGymSessionsClient _gymSessionsClient;
        private readonly ICachedTrainingPlansClient _trainingPlansClient;
        private readonly ICachedBodyPartsClient _bodyPartsClient;
        private readonly ICachedVideosClient _videosClient;
        private readonly ITranslationService _translationService;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;
        private readonly IDateProvider _dateProvider;
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;
        private readonly INodaDateProvider _nodaDateProvider;
        /// <summary>
        /// Number of whole weeks of history kept before the start of the current week.
        /// </summary>
        private readonly int _weekRange;
        private readonly LocalDate _achievementsStartDate;

        /// <summary>
        /// Only the week range and the achievements start date are taken from configuration, copied
        /// once here, so this instance keeps the values it was built with.
        /// </summary>
        public WorkoutSessionService(
            ICachedGymSessionsClient gymSessionsClient,
            ICachedTrainingPlansClient trainingPlansClient,
            ICachedBodyPartsClient bodyPartsClient,
            ICachedVideosClient videosClient,
            ITranslationService translationService,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper,
            IMemoryCacheAssistant memoryCacheAssistant,
            INodaDateProvider nodaDateProvider,
            IDateProvider dateProvider,
            IAppConfiguration appConfig)
        {
            _gymSessionsClient = gymSessionsClient;
            _trainingPlansClient = trainingPlansClient;
            _bodyPartsClient = bodyPartsClient;
            _videosClient = videosClient;
            _translationService = translationService;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
            _memoryCacheAssistant = memoryCacheAssistant;
            _nodaDateProvider = nodaDateProvider;
            _dateProvider = dateProvider;
            _weekRange = appConfig.SessionHistoryWeekRange;
            _achievementsStartDate = appConfig.AchievementsStartDate;
        }

        public async Task<IList<Session>> GetAllSessionsSinceAchievementsStartDate()
        {
            // The name doubles as the memory cache key, so this list is cached apart from the
            // week-range list.
            return await GetAllSessions(_achievementsStartDate, "GetAllSessionsSinceAchievementsStartDate");
        }

        public async Task<IList<Session>> GetAllSessionsDuringHistoryWeekRange()
        {
            // With a week range of 4, the start is four weeks before the first day of the current
            // week, covering the current partial week plus four full weeks.
            var fromDate = _nodaDateProvider.GetStartDateOfCurrentWeek().PlusWeeks(-_weekRange);

            return await GetAllSessions(fromDate, "GetAllSessionsDuringHistoryWeekRange");
        }

        public async Task<IList<GroupedSessionsByMonthAndYear>> GetAllSessionsDuringHistoryWeekRangeGroupedByMonth()
        {
            var allSessions = await GetAllSessionsDuringHistoryWeekRange();

            // GroupBy keeps groups in order of first appearance, and the input is already newest
            // first, so months come out newest first; each group is also sorted newest first.
            var groupedSessions = allSessions
                .GroupBy(x => x.StartTime.MonthAndYearOfDate())
                .Select(s => new GroupedSessionsByMonthAndYear(s.OrderByDescending(a => a.StartTime)) { MonthAndYear = s.Key })
                .ToList();

            return groupedSessions;
        }

        private async Task<IList<Session>> GetAllSessions(LocalDate fromDate, string memoryCacheName)
        {
            var memoryCacheRecord = await _memoryCacheAssistant.GetAsync(memoryCacheName);
            // The == false test sends both a missing record (null) and an expired one to a fresh
            // load; only an existing, unexpired record is returned. The cast relies on the stored
            // object being the List<Session> put at the end of this method.
            if (memoryCacheRecord?.RefreshHasExpired(_dateProvider) == false)
            {
                return (List<Session>)memoryCacheRecord.CacheObject;
            }

            // The stale entry is removed before reloading, so if the reload below returns null,
            // the expired list is not served by later calls.
            await _memoryCacheAssistant.InvalidateAsync(memoryCacheName);

            var toDate = _nodaDateProvider.Today;
            // All five requests start before any is awaited so they run concurrently; only the gym
            // request takes the date range, and the other sources are trimmed by the fromDate
            // filter further down.
            var cachedGymSessionsTask = _gymSessionsClient.GetMemberGymSessionsAsync(fromDate, toDate);
            var trainingPlanMemberWorkoutTask = _trainingPlansClient.GetTrainingPlanMemberWorkoutsAsync();
            var memberCompletedIndividualWorkoutsTask = _bodyPartsClient.GetMemberCompletedIndividualWorkoutsAsync();
            var memberVideosViewedTask = _videosClient.GetMemberVideosViewedAsync();
            var trainingPlanGoalsTask = _trainingPlansClient.GetTrainingPlanGoalsAsync();

            await _fireAndForgetStatusHelper.WhenAll(
                cachedGymSessionsTask,
                trainingPlanMemberWorkoutTask,
                memberCompletedIndividualWorkoutsTask,
                memberVideosViewedTask,
                trainingPlanGoalsTask);

            // Goals are not part of this check because goals alone produce no sessions; when every
            // session source returned null, the method returns null and caches nothing.
            if (AllResultsAreNull(
                cachedGymSessionsTask.Result,
                trainingPlanMemberWorkoutTask.Result,
                memberCompletedIndividualWorkoutsTask.Result,
                memberVideosViewedTask.Result))
            {
                return null;
            }

            var gymSessionVisits = cachedGymSessionsTask.Result?.Visits.ToList();
            // Gym activities of type DigitalClass are left out; digital class sessions in the
            // result come only from viewed videos.
            var gymSessionActivities = cachedGymSessionsTask.Result?.Activities
                .Where(x => x.Type != ActivityType.DigitalClass).ToList();

            var trainingPlanSessions = MapToTrainingPlanSession(trainingPlanMemberWorkoutTask.Result, trainingPlanGoalsTask.Result);
            var individualWorkoutSessions = MapToIndividualWorkoutSessions(memberCompletedIndividualWorkoutsTask.Result);
            var digitalClassSessions = MapToDigitalClassSessions(memberVideosViewedTask.Result);

            var sessionList = CombineAllSessions(
                gymSessionVisits,
                gymSessionActivities,
                trainingPlanSessions,
                individualWorkoutSessions,
                digitalClassSessions);

            // The date filter is applied to every source, since only the gym request was limited
            // by date.
            sessionList = sessionList.Where(x => x.StartTime.Date >= fromDate).OrderByDescending(o => o.StartTime).ToList();

            // The record expires five minutes from now, which RefreshHasExpired checks on the next
            // call.
            var expiryDateTime = _nodaDateProvider.Now.PlusMinutes(5);
            await _memoryCacheAssistant.PutAsync(memoryCacheName, new MemoryCacheEnvelope(sessionList, expiryDateTime));

            return sessionList;
        }

        private bool AllResultsAreNull(params object[] results)
        {
            // True only if every argument is null; an empty list counts as a result.
            return results.All(x => x == null);
        }

        /// <summary>
        /// A null workouts list gives an empty list; a null goals list gives every session the
        /// default goal text.
        /// </summary>
        private List<TrainingPlanSession> MapToTrainingPlanSession(List<TrainingPlanMemberWorkoutData> workouts, List<TrainingPlanGoalData> goals)
        {
            var sessions = new List<TrainingPlanSession>();

            if (workouts != null)
            {
                foreach (var workout in workouts)
                {
                    sessions.Add(new TrainingPlanSession
                        {
                            StartTime = workout.CompletedOn,
                            Duration = GetDurationFromSeconds(workout.DurationInSeconds),
                            Name = GetTrainingPlanDisplayName(workout),
                            SelectedGoalName = GetGoalDisplayName(workout.SelectedGoalId, goals),
                        });
                }
            }

            return sessions;
        }

        private List<IndividualWorkoutSession> MapToIndividualWorkoutSessions(List<MemberCompletedIndividualWorkoutData> workouts)
        {
            var sessions = new List<IndividualWorkoutSession>();

            if (workouts != null)
            {
                foreach (var workout in workouts)
                {
                    sessions.Add(new IndividualWorkoutSession
                    {
                        StartTime = workout.CompletedOn,
                        Duration = GetDurationFromSeconds(workout.DurationInSeconds),
                        Name = GetWorkoutDisplayName(workout.Name, "IndividualWorkoutDefaultTitle"),
                    });
                }
            }

            return sessions;
        }

        private List<DigitalClassSession> MapToDigitalClassSessions(List<VideoMemberVideoViewedData> workouts)
        {
            var sessions = new List<DigitalClassSession>();

            if (workouts != null)
            {
                foreach (var workout in workouts)
                {
                    // A video counts only if at least half of it was watched, with integer
                    // division rounding down: a 601-second video needs 300 seconds.
                    if (workout.SecondsSpentViewing >= workout.DurationSeconds / 2)
                    {
                        sessions.Add(new DigitalClassSession
                        {
                            StartTime = workout.ViewedOn.LocalDateTime,
                            Duration = GetDurationFromSeconds(workout.DurationSeconds),
                            Name = GetWorkoutDisplayName(workout.Name, "DigitalClassWorkoutDefaultTitle"),
                        });
                    }
                }
            }

            return sessions;
        }

        /// <summary>
        /// Null groups are skipped, so a source that returned null adds nothing; the order here
        /// follows the arguments and is re-sorted by the caller.
        /// </summary>
        private List<Session> CombineAllSessions(params IEnumerable<Session>[] args)
        {
            var sessionList = new List<Session>();

            foreach (var sessionGroup in args)
            {
                if (sessionGroup != null)
                {
                    sessionList.AddRange(sessionGroup);
                }
            }

            return sessionList;
        }

        private string GetTrainingPlanDisplayName(TrainingPlanMemberWorkoutData workout)
        {
            // A positive week number and position fill the title format, for example week 2 and
            // position 3; otherwise the workout's own name is used, or a default title when that
            // name is empty.
            if (workout.WeekNumber > 0 && workout.Position > 0)
            {
                return GetSessionTranslations("TrainingPlanTitleFormat", workout.WeekNumber, workout.Position);
            }

            if (string.IsNullOrEmpty(workout.Name))
            {
                return GetSessionTranslations("TrainingPlanDefaultTitle");
            }

            return workout.Name;
        }

        private string GetGoalDisplayName(string goalId, List<TrainingPlanGoalData> goals)
        {
            // Matched by Id; a null goal list or no match gives the default goal text.
            var goal = goals?.FirstOrDefault(x => x.Id == goalId);
            if (goal == null)
            {
                return GetSessionTranslations("TrainingPlanGoalDefault");
            }

            return GetSessionTranslations("TrainingPlanGoalFormat", goal.Name);
        }

        /// <summary>
        /// Shared by individual workouts and digital classes, each passing its own default title
        /// key.
        /// </summary>
        private string GetWorkoutDisplayName(string name, string defaultKey)
        {
            if (string.IsNullOrEmpty(name))
            {
                return GetSessionTranslations(defaultKey);
            }

            return name;
        }

        private Duration GetDurationFromSeconds(int? durationInSeconds)
        {
            // Null, zero or negative durations fall back to one hour; for example, 0 gives 60
            // minutes and 90 gives 1.5 minutes.
            if (durationInSeconds.HasValue && durationInSeconds > 0)
            {
                return Duration.FromSeconds(durationInSeconds.Value);
            }

            return Duration.FromHours(1);
        }

        private string GetSessionTranslations(string key, params object[] args)
        {
            // Every key is looked up in the MemberActivityPageText group, and args fill the
            // placeholders of the format keys.
            return _translationService.GetTranslation(key, "MemberActivityPageText", args);
        }
    }
}
