/*
 * Wraps the cached training plans client to read and change a member's plan settings, goals,
 * levels and frequencies, and to start, cancel and display plans. GetTrainingPlanAsync does most
 * of the work. It loads the member plan, its template plan, the frequency count and the completed
 * workouts. It then builds a four-week view starting at the current week and flags the first
 * uncompleted workout as next up. Each workout built there carries a TrainingWorkoutReference that
 * MarkWorkoutComplete later posts back, and the same week start, week id and day id are what mark
 * it completed. Member settings are fetched again by each method that needs them rather than held
 * in the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using NodaTime;
using Prism.Events;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.Tracking;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Services.Training
{
    
    public class TrainingPlanService : ITrainingPlanService
    {
        /// <summary>
        /// Suffix matched against plan names in CreateTrainingPlanAsync to pick which available
        /// plan to start.
        /// </summary>
        private const string DefaultTrainingPlan = "Plan 1";
        
        private readonly IUserEventService _userEventService;
        private readonly ICachedTrainingPlansClient _trainingPlansClient;
        private readonly ITranslationService _translationService;
        private readonly IDateProvider _dateProvider;
        private readonly INodaDateProvider _nodaDateProvider;
        private readonly IMapper _mapper;
        private readonly IEventAggregator _eventAggregator;
        private readonly IUserEventPropertiesHelper _userEventPropertiesHelper;

        public TrainingPlanService(
            IUserEventService userEventService,
            ICachedTrainingPlansClient trainingPlansClient,
            ITranslationService translationService,
            IDateProvider dateProvider,
            INodaDateProvider nodaDateProvider,
            IMapper mapper,
            IEventAggregator eventAggregator,
            IUserEventPropertiesHelper userEventPropertiesHelper)
        {
            _userEventService = userEventService;
            _trainingPlansClient = trainingPlansClient;
            _translationService = translationService;
            _dateProvider = dateProvider;
            _nodaDateProvider = nodaDateProvider;
            _mapper = mapper;
            _eventAggregator = eventAggregator;
            _userEventPropertiesHelper = userEventPropertiesHelper;
        }

        /// <summary>
        /// Resolves the member's chosen frequency id to its numeric count, falling back to 3 when
        /// settings are missing or no frequency has that id; GetTrainingPlanAsync uses the count to
        /// cap workouts per week.
        /// </summary>
        public async Task<int> GetTrainingPlanWorkoutFrequencyCountAsync()
        {
            var settings = await _trainingPlansClient.GetTrainingPlanMemberSettingsAsync();

            var apiFrequencies = await _trainingPlansClient.GetTrainingPlanFrequenciesAsync();
            
            var selectedFrequencyInfo = apiFrequencies.FirstOrDefault(f => f.Id == settings?.FrequencyId);
            return await Task.FromResult(selectedFrequencyInfo?.Frequency ?? 3);
        }
        
        public async Task<List<TrainingWorkoutFrequencyDataUI>> GetWorkoutFrequenciesAsync()
        {
            var apiFrequencies = await _trainingPlansClient.GetTrainingPlanFrequenciesAsync();
            return apiFrequencies.Select(f => new TrainingWorkoutFrequencyDataUI(f)).ToList();
        }
        
        /// <summary>
        /// Returns null when no listed frequency matches the selected id, which itself becomes "2"
        /// when settings are absent.
        /// </summary>
        public async Task<TrainingWorkoutFrequencyDataUI> GetSelectedFrequencyAsync()
        {
            var frequencyId = await GetSelectedFrequencyIdAsync();
            
            var frequencies = await GetWorkoutFrequenciesAsync();
            
            return frequencies.FirstOrDefault(f => f.Id == frequencyId);
        }
        
        public async Task<TrainingPlanUI> GetTrainingPlanAsync(string memberPlanId)
        {
            var memberPlan = await _trainingPlansClient.GetTrainingPlanMemberPlanAsync(memberPlanId);
            // A missing plan yields null; callers such as NextWorkOut then also return null.
            var plan = await _trainingPlansClient.GetTrainingPlanPlanAsync(memberPlan.PlanId);
            if (plan == null)
            {
                return null;
            }

            // Caps how many workouts each shown week contains.
            var frequency = await GetTrainingPlanWorkoutFrequencyCountAsync();

            var memberWorkouts = await _trainingPlansClient.GetTrainingPlanMemberWorkoutsAsync(memberPlanId);
            
            var currentTimeZone = DateTimeZoneProviders.Tzdb.GetSystemDefault();
            var startedOn = memberPlan.StartedOn;
            // Today in the system default zone, the same zone StartTrainingPlanAsync uses when it
            // sets StartedOn.
            var today = _dateProvider.GetCurrentDate(currentTimeZone);
            // Whole weeks elapsed since the start, truncated: a start on the 1st with today the
            // 17th is 16 days, giving 2.
            var period = Period.Between(startedOn, today, PeriodUnits.Weeks);
            var weekIndex = period.Weeks;

            var weeklyTrainingPlans = new List<WeeklyTrainingPlanUI>();
            
            // Moves to the start of the current plan week; in the example above, start plus 14
            // days, the 15th.
            var weekStartedOn = startedOn + Period.FromWeeks(weekIndex);
            // Always builds four consecutive weeks, beginning with the current one.
            for (var i = 0; i < 4; i++)
            {
                // One-based week number counted from the plan start, so with weekIndex 2 the four
                // weeks are numbered 3 to 6.
                var weekScheduleNumber = weekIndex + (i + 1);
                // Cycles through the template's weeks; with weekIndex 2 the four weeks use
                // template weeks 2, 3, 0 and 1, so plan.Weeks needs at least four entries.
                var planWeek = (weekIndex + i) % 4;
                var week = plan.Weeks[planWeek];
                // Sorting by Position before Take keeps the lowest-positioned workouts when the
                // frequency is smaller than the week's workout count.
                var workouts = week.Workouts
                    .OrderBy(w => w.Position)
                    .Take(frequency)
                    .Select(weeklyWorkout =>
                    {
                        var workout = _mapper.Map<WorkoutUI>(weeklyWorkout);
                        workout.WeekNumber = weekScheduleNumber;
                        workout.WorkoutReference = new TrainingWorkoutReference
                        {
                            MemberPlanId = memberPlanId,
                            WeekId = week.Id,
                            DayId = weeklyWorkout.DayId,
                            ScheduledWeekStart = weekStartedOn
                        };

                        // Completion also matches the scheduled week start, not only the week and
                        // day ids, so the same template week repeated in a later cycle starts
                        // uncompleted.
                        workout.Completed = memberWorkouts.Any(w => w.ScheduledWeekStart == weekStartedOn && w.WeekId == week.Id && w.DayId == weeklyWorkout.DayId);
                        
                        return workout;
                    })
                    .ToList();
                
                var weeklyTrainingPlan = new WeeklyTrainingPlanUI
                {
                    Workouts = workouts,
                    StartedOn = weekStartedOn,
                    Title = GetDateRange(weekStartedOn)
                };
                
                weeklyTrainingPlans.Add(weeklyTrainingPlan);
                
                // After the loop this points at the week following the four shown, which the
                // follow-on fields below use.
                weekStartedOn += Period.FromWeeks(1);
            }

            // Weeks are in date order and each week's workouts are in Position order, so this
            // picks the earliest uncompleted workout; when all are complete, none is flagged.
            var nextUpWorkout = weeklyTrainingPlans
                .SelectMany(w => w.Workouts)
                .FirstOrDefault(w => !w.Completed);
            if (nextUpWorkout != null)
            {
                nextUpWorkout.IsNextUp = true;
            }
            
            var currentTrainingPlan = new TrainingPlanUI
            {
                WeeklyTrainingPlansUI = weeklyTrainingPlans,
                FollowOnDate = GetDate(weekStartedOn),
                FollowOnTitle = GetDateRange(weekStartedOn),
            };

            return currentTrainingPlan;
        }

        /// <summary>
        /// Builds a seven-day label from a translated format, passing the start date and the start
        /// plus six days as its two arguments.
        /// </summary>
        private string GetDateRange(LocalDate startDate)
        {
            string format = _translationService.GetTranslation(
                "DayShortMonthRangeB",
                "DateTimeFormats");
            LocalDate endDate = startDate + Period.FromDays(6);
            return string.Format(format, startDate, endDate);
        }
        
        /// <summary>
        /// Formats a single date with the translated long-month format.
        /// </summary>
        private string GetDate(LocalDate date)
        {
            string format = _translationService.GetTranslation("DayLongMonthB", "DateTimeFormats");
            return string.Format(format, date);
        }
        
        public Task<List<TrainingPlanSummaryData>> GetAvailableTrainingPlans(string goalId, string levelId)
        {
            return _trainingPlansClient.GetTrainingPlanPlansAsync(goalId, levelId);
        }

        /// <summary>
        /// Dates the new plan today in the system default time zone; that date later anchors the
        /// week arithmetic in GetTrainingPlanAsync.
        /// </summary>
        public Task<TrainingPlanMemberPlanData> StartTrainingPlanAsync(string planId)
        {
            var timezone = DateTimeZoneProviders.Tzdb.GetSystemDefault();
            var memberPlan = new TrainingPlanMemberPlanData
            {
                PlanId = planId,
                StartedOn = _dateProvider.GetCurrentDate(timezone)
            };
            return _trainingPlansClient.StartTrainingPlanMemberPlanAsync(memberPlan);
        }

        /// <summary>
        /// Deactivates a member plan by sending only Active set to false; CancelActiveTrainingPlan
        /// passes a member plan id here.
        /// </summary>
        public Task<TrainingPlanMemberPlanData> CancelTrainingPlanAsync(string planId)
        {
            var update = new TrainingPlanMemberPlanUpdateData
            {
                Active = false
            };
            return _trainingPlansClient.UpdateTrainingPlanMemberPlanAsync(planId, update);
        }

        public Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync()
        {
            return _trainingPlansClient.GetTrainingPlanGoalsAsync();
        }

        public Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string goalId)
        {
            return _trainingPlansClient.GetTrainingPlanGoalAsync(goalId);
        }

        /// <summary>
        /// Returns an empty goal object rather than null when no goal is selected.
        /// </summary>
        public async Task<TrainingPlanGoalDataUI> GetSelectedGoalAsync()
        {
            var goalId = await GetSelectedGoalIdAsync();
            if (goalId != null)
            {
                var goal = await GetTrainingPlanGoalAsync(goalId);
                return _mapper.Map<TrainingPlanGoalDataUI>(goal);
            }
            
            return new TrainingPlanGoalDataUI();
        }
        
        public async Task<List<TrainingLevelDataUI>> GetLevelsAsync()
        {
            var levels = await _trainingPlansClient.GetTrainingPlanLevelsAsync();
            return levels.Select(l => new TrainingLevelDataUI(l)).ToList();
        }
        
        public async Task<TrainingLevelDataUI> GetSelectedLevelAsync()
        {
            var levelId = await GetSelectedLevelIdAsync();
            
            var levels = await GetLevelsAsync();
            
            return levels.FirstOrDefault(l => l.Id == levelId);
        }
        
        /// <summary>
        /// Returns the member plan id of the first plan marked active, or null when there is none
        /// or the list itself is null.
        /// </summary>
        public async Task<string> GetActiveTrainingPlanAsync()
        {
            var memberPlans = await _trainingPlansClient.GetTrainingPlanMemberPlansAsync();
            var activePlan = memberPlans?.FirstOrDefault(plan => plan.Active == true);
            return activePlan?.MemberPlanId;
        }

        public async Task<bool> HasActivePlanAsync()
        {
            var activePlan = await GetActiveTrainingPlanAsync();
            return activePlan != null;
        }
        
        /// <summary>
        /// Re-sorts each week by Position and returns the first uncompleted workout, or null when
        /// there is no plan or every shown workout is complete.
        /// </summary>
        public async Task<WorkoutUI> NextWorkOut(string memberPlanId)
        {
            var plan = await GetTrainingPlanAsync(memberPlanId);
            return plan?.WeeklyTrainingPlansUI
                .SelectMany(week => week.Workouts.OrderBy(w => w.Position))
                .FirstOrDefault(workout => !workout.Completed);
        }

        public async Task<string> GetSelectedGoalIdAsync()
        {
            var settings = await _trainingPlansClient.GetTrainingPlanMemberSettingsAsync();
            return settings?.GoalId;
        }

        private async Task<string> GetSelectedLevelIdAsync()
        {
            var settings = await _trainingPlansClient.GetTrainingPlanMemberSettingsAsync();
            return settings?.LevelId;
        }
        
        private async Task<string> GetSelectedFrequencyIdAsync()
        {
            var settings = await _trainingPlansClient.GetTrainingPlanMemberSettingsAsync();
            // Falls back to "2" when no settings exist or the id is unset.
            return settings?.FrequencyId ?? "2";
        }
        
        /// <summary>
        /// Does nothing when the member has no settings yet, so it never creates them;
        /// CreateTrainingPlanAsync does that through UpdateSettingsAsync.
        /// </summary>
        public async Task UpdateFrequencyAsync(string frequencyId)
        {
            var settings = await _trainingPlansClient.GetTrainingPlanMemberSettingsAsync();
            if (settings != null)
            {
                settings.FrequencyId = frequencyId;
                await UpdateSettingsAsync(settings);
            }
        }
        
        public Task UpdateSettingsAsync(TrainingPlanMemberSettingsData settings)
        {
            return _trainingPlansClient.SetTrainingPlanMemberSettingsAsync(settings);
        }
        
        /// <summary>
        /// Relies on the WorkoutReference set by GetTrainingPlanAsync; the duration goes from
        /// minutes to seconds, so 45 minutes is sent as 2700.
        /// </summary>
        public async Task MarkWorkoutComplete(WorkoutUI workout, TrainingPlanGoalDataUI selectedGoal)
        {
            // Used for workout name
            var workoutFullName = _translationService.GetTranslation("FullWorkoutNameFormat",
                "TrainingPlansWorkoutPageText", workout.WeekNumber, workout.Position);
            
            // create the member plan workout data 
            var workoutData = new TrainingPlanMemberWorkoutData
            {
                CompletedOn = _nodaDateProvider.Now,
                MemberPlanId = workout.WorkoutReference.MemberPlanId,
                WeekId = workout.WorkoutReference.WeekId,
                DayId = workout.WorkoutReference.DayId,
                ScheduledWeekStart = workout.WorkoutReference.ScheduledWeekStart,
                DurationInSeconds = workout.DurationInMinutes * 60,
                Name = workoutFullName,
                SelectedGoalId = selectedGoal.Id,
                WeekNumber = workout.WeekNumber,
                Position = workout.Position
            };

            await _trainingPlansClient.PostTrainingPlanMemberWorkoutAsync(workoutData);
            
            // Published only after the post completes, so a post that throws raises no event.
            _eventAggregator.GetEvent<SessionCompletedEvent>().Publish();
        }

        public async Task<bool> CreateTrainingPlanAsync(string goalId, string levelId, string frequencyId)
        {
            var goalData = await GetTrainingPlanGoalAsync(goalId);

            // Settings are saved before goal and level are checked, so they stay stored even when
            // no plan is started.
            await UpdateSettingsAsync(new TrainingPlanMemberSettingsData
            {
                GoalId = goalId,
                LevelId = levelId,
                FrequencyId = frequencyId
            });
            if (!string.IsNullOrEmpty(goalId) && !string.IsNullOrEmpty(levelId))
            {
                var availablePlans = await GetAvailableTrainingPlans(goalId, levelId);
                // Takes the first plan, in the order the client returns them, whose name ends with
                // the default suffix.
                var chosenPlan = availablePlans?.FirstOrDefault(plan => plan.Name.EndsWith(DefaultTrainingPlan));
                if (chosenPlan != null)
                {
                    var startedPlan = await StartTrainingPlanAsync(chosenPlan.Id);
                    // True only when a plan was started and the client returned it; every other
                    // path returns false.
                    return startedPlan != null;
                }
            }

            return false;
        }

        /// <summary>
        /// Does nothing when there is no active plan.
        /// </summary>
        public async Task CancelActiveTrainingPlan()
        {
            var memberPlanId = await GetActiveTrainingPlanAsync();
            if (!string.IsNullOrEmpty(memberPlanId))
            {
                await CancelTrainingPlanAsync(memberPlanId);
            }
        }
    }
}
