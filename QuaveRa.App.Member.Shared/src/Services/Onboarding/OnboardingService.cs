/*
 * Keeps a per-member onboarding record in the persistent cache. It combines that record with
 * questionnaire answers, membership options, gym visits and the active training plan to choose
 * which survey page and tiles to show and to create training plans. All reads and writes of the
 * record pass through a single-slot semaphore, so one update's load, change and save cannot
 * interleave with another read. A load normally refreshes derived fields: it fetches questionnaire
 * answers from the server when none are stored, and hides the welcome and discover-activities
 * videos once enough days have passed since they were watched or shown. Changed questionnaire
 * answers are submitted to the server and then stored locally, and a training-plan changed event
 * is published.
 */
using Prism.Events;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Questionnaire;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events.TrainingPlans;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Onboarding;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Services.Training;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Common.Contracts.Caching;


namespace QuaveRa.App.Member.Shared.Services.Onboarding
{
    public class OnboardingService : IOnboardingService
    {
        /// <summary>
        /// Formatted with the member's external id, so each member has a separate cache entry,
        /// stored under the Infinite cache profile.
        /// </summary>
        private const string OnboardingCacheKey = "OnboardingDetailsFor:{0}";

        // how many days should the Discover Activities tips be displayed after the video is watched/seen
        private const int DiscoverActivitiesDaysAvailableAfterWatched = 3;
        private const int DiscoverActivitiesDaysAvailableAfterSeen = 14;

        // how many days should the Welcome tips be displayed after the video is watched/seen
        private const int WelcomeDaysAvailableAfterWatched = 3;
        private const int WelcomeDaysAvailableAfterSeen = 7;
        
        /// <summary>
        /// ApplyQuestionnaire uses these ids to read answers from the server, and
        /// UpdateQuestionnaireAsync uses them to submit answers, so both directions depend on the
        /// same values.
        /// </summary>
        private const int QuestionnaireId = 4201;
        private const int ExperienceQuestionId = 1;
        private const int ConfidenceQuestionId = 2;
        private const int GoalQuestionId = 3;

        /// <summary>
        /// Frequency used when a plan is built from the stored answers; it reaches the training
        /// plan service as the string "2".
        /// </summary>
        public const int DefaultFrequency = 2;
        
        private readonly IEventAggregator _eventAggregator;
        private readonly ISessionCache _sessionCache;
        private readonly ICachedGymSessionsClient _gymSessionsClient;
        private readonly IPersistentCacheManager _persistentCacheManager;
        private readonly ICachedQuestionnaireClient _questionnaireClient;
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly ITrainingPlanService _trainingPlanService;
        private readonly IOnboardingQuestionnaireMappingService _onboardingQuestionnaireMappingService;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly IDateProvider _dateProvider;
        
        private bool IsEnabled => _featureSwitchProvider.Onboarding.IsAnySwitchEnabled;
        /// <summary>
        /// Serialises GetDetailsAsync and UpdateDetailsAsync. It is not re-entrant: an updateAction
        /// that called either method would wait on itself forever.
        /// </summary>
        private readonly SemaphoreSlim _updateGuard = new SemaphoreSlim(1, 1);


        public OnboardingService(IEventAggregator eventAggregator,
                                 ISessionCache sessionCache,
                                 ICachedGymSessionsClient gymSessionsClient,
                                 ICachedQuestionnaireClient questionnaireClient,
                                 ICachedMemberClient memberClient,
                                 ICachedMembershipClient membershipClient,
                                 ITrainingPlanService trainingPlanService,
                                 IPersistentCacheManager persistentCacheManager,
                                 IOnboardingQuestionnaireMappingService onboardingQuestionnaireMappingService,
                                 IFeatureSwitchProvider featureSwitchProvider,
                                 ITrackingAppCenterService trackingAppCenterService,
                                 IDateProvider dateProvider)
        {
            _eventAggregator = eventAggregator;
            _sessionCache = sessionCache;
            _gymSessionsClient = gymSessionsClient;
            _persistentCacheManager = persistentCacheManager;
            _questionnaireClient = questionnaireClient;
            _memberClient = memberClient;
            _membershipClient = membershipClient;
            _trainingPlanService = trainingPlanService;
            _onboardingQuestionnaireMappingService = onboardingQuestionnaireMappingService;
            _featureSwitchProvider = featureSwitchProvider;
            _trackingAppCenterService = trackingAppCenterService;
            _dateProvider = dateProvider;
        }

        /// <summary>
        /// When the flag is true and the stored record says the survey page was seen, the
        /// questionnaire fetch and video rules are skipped and the cached record is returned as it
        /// is.
        /// </summary>
        public async Task<OnboardingDetails> GetDetailsAsync(bool excludeApplicationOfRulesToDetailsIfSurveyAlreadySeen = false)
        {
            try
            {
                await _updateGuard.WaitAsync();
                return await GetDetailsInternalAsync(excludeApplicationOfRulesToDetailsIfSurveyAlreadySeen);
            }
            finally
            {
                _updateGuard.Release();
            }
        }

        public async Task<OnboardingDetails> UpdateDetailsAsync(Action<OnboardingDetails> updateAction)
        {
            try
            {
                await _updateGuard.WaitAsync();

                // The record loaded here already has its derived fields applied, and they are
                // saved together with the caller's change.
                var details = await GetDetailsInternalAsync();
                // A null updateAction still reloads the record and saves it.
                updateAction?.Invoke(details);

                var memberDetails = await _memberClient.GetMemberDetailsAsync();

                // Without member details there is no cache key, so the changed record is returned
                // without being saved.
                if (memberDetails != null)
                {
                    var cacheKey = string.Format(OnboardingCacheKey, memberDetails.Id.ExternalId);
                    await _persistentCacheManager.InsertObjectAsync(cacheKey, details, CacheProfile.Infinite);
                    
                    _trackingAppCenterService.TrackCustomEvent("OnboardingDetailsInsertObject", new Dictionary<string, string>
                    {
                        { "OnboardingDetails.HasSeenSurveyPage", details.HasSeenSurveyPage.ToString() }
                    });
                }

                return details;
            }
            finally
            {
                _updateGuard.Release();
            }
        }

        public Task UpdateSurveyPageSeen()
        {
            // The dashboard flag is set at once, before the stored record is updated.
            _sessionCache.Dashboard.HasDisplayedAnAlert = true;
            
            return UpdateDetailsAsync(details =>
            {
                details.HasSeenSurveyPage = true;
            });
        }

        public async Task<string> WhichSurveyPageShouldBeShown()
        {
            if (!IsEnabled || !_featureSwitchProvider.Onboarding.ShowSurveyPage)
            {
                return null;
            }

            // Passing true skips the refresh work only in the case where the seen check below
            // returns null anyway.
            var details = await GetDetailsAsync(true);
            // HasValidResponse stays false when the server returned no questionnaire record, so no
            // survey page is shown in that case.
            if (details.HasSeenSurveyPage || !details.HasValidResponse)
            {
                return null;
            }
            
            // Decision order: an unanswered survey gives BlankSurveyPage. An answered survey with
            // no active plan, or with a plan that matches the answers, gives OnboardingSurveyPage.
            // An active plan that differs from the answers gives BlankSurveyPage.
            if (!details.HasAnsweredSurvey)
            {
                return "BlankSurveyPage";
            }
            
            var hasPlan = await _trainingPlanService.HasActivePlanAsync();
            if (!hasPlan)
            {
                return "OnboardingSurveyPage";
            }
            
            var planAndGoalSame = await DoesTrainingPlanAndSurveyGoalMatch(details);
            if (planAndGoalSame)
            {
                return "OnboardingSurveyPage";
            }
            
            return "BlankSurveyPage";
        }
        
        public async Task<bool> ShouldGymEssentialsTileBeShown()
        {
            if (!IsEnabled || !_featureSwitchProvider.Onboarding.ShowGymEssentialsTile)
            {
                return false;
            }
            
            var details = await GetDetailsAsync();

            if (!details.HasAnsweredSurvey)
            {
                return false;
            }
            
            // The tile is shown only to members who answered the survey, are not rejoiners and
            // have zero recorded gym visits.
            var isRejoiner = await IsRejoiner();
            if (isRejoiner)
            {
                return false;
            }
            
            var activity = await _gymSessionsClient.GetMemberGymSessionsAsync();
            // A missing activity or summary gives a null comparison, which is false, so the tile
            // stays hidden.
            return activity?.Summary?.Total.Visits == 0;
        }

        public async Task CreateTrainingPlanAsync()
        {
            var details = await GetDetailsAsync();
            // Builds the plan from the answers stored in the onboarding record, using
            // DefaultFrequency.
            await CreateTrainingPlanAsync(details.Goal, details.Experience, details.Confidence, DefaultFrequency);
        }
        
        public async Task CreateTrainingPlanAsync(int goal, int experience, int confidence, int frequency)
        {
            // The active plan is cancelled before the new one is created. The questionnaire is
            // updated only after creation succeeds.
            await _trainingPlanService.CancelActiveTrainingPlan();
            
            var goalId = _onboardingQuestionnaireMappingService.MapGoalToTrainingId(goal);
            // The fitness level mapping takes confidence before experience.
            var levelId = _onboardingQuestionnaireMappingService.GetFitnessLevelMapping(confidence, experience);
            
            await _trainingPlanService.CreateTrainingPlanAsync(goalId, levelId, frequency.ToString());
            await UpdateQuestionnaireAsync(goal, experience, confidence);
        }
        
        public async Task<bool> IsNewMember()
        {
            var options = await _membershipClient.GetMembershipOptionsAsync();
            return options.Any(o => o.Option == Api.Contracts.V2.MembershipOptionType.PayAsYouGoMember);
        }

        public async Task<bool> IsRejoiner()
        {
            var options = await _membershipClient.GetMembershipOptionsAsync();
            return options.Any(o => o.Option == Api.Contracts.V2.MembershipOptionType.PayAsYouGoRejoiner);
        }
        
        public async Task<bool> IsExistingMember()
        {
            // True when the member has neither the pay-as-you-go member option nor the rejoiner
            // option, the reverse of HasMembershipOption.
            var existingMember = await HasMembershipOption();
            return !existingMember;
        }
        
        public async Task<bool> IsPotentialTrainingPlanSame(int goal, int? experience, int? confidence)
        {
            var hasPlan = await _trainingPlanService.HasActivePlanAsync();
            if (!hasPlan)
            {
                return false;
            }
            
            var goalId = _onboardingQuestionnaireMappingService.MapGoalToTrainingId(goal);
            var trainingGoalId = await _trainingPlanService.GetSelectedGoalIdAsync();
            
            // If either level answer is missing, only the goal is compared; otherwise the goal and
            // the fitness level must both match the active plan. For example, goal 3 with
            // experience missing matches any active plan whose goal id equals the mapped id for 3.
            if (!confidence.HasValue || !experience.HasValue)
            {
                return goalId == trainingGoalId;
            }
            
            var levelId = _onboardingQuestionnaireMappingService.GetFitnessLevelMapping(confidence.Value, experience.Value);
            var trainingLevel = await _trainingPlanService.GetSelectedLevelAsync();
            
            return goalId == trainingGoalId && levelId == trainingLevel.Id;
        }

        public async Task UpdateQuestionnaireAsync(int goal, int experience, int confidence)
        {
            // Nothing is submitted or saved when the answers equal the stored ones, but the event
            // below is still published.
            var changed = await HasQuestionnaireChanged(goal, experience, confidence);
            if (changed)
            {
                var answers = new QuestionnaireAnswers
                {
                    QuestionnaireId = QuestionnaireId,
                    Answers = new List<Answer>
                    {
                        new Answer
                        {
                            QuestionId = GoalQuestionId, SelectedOption = goal
                        },

                        new Answer
                        {
                            QuestionId = ExperienceQuestionId, SelectedOption = experience
                        },

                        new Answer
                        {
                            QuestionId = ConfidenceQuestionId, SelectedOption = confidence
                        }
                    }
                };
                
                // Answers are submitted before the local record is updated. If submission throws,
                // the record is not updated and the event is not published.
                await _questionnaireClient.SubmitQuestionnaireAnswersAsync(answers);

                await UpdateDetailsAsync(details =>
                {
                    details.Goal = goal;
                    details.Experience = experience;
                    details.Confidence = confidence;
                });
            }
            
            _eventAggregator.GetEvent<TrainingPlanChangedEvent>().Publish();
        }

        private async Task<bool> HasQuestionnaireChanged(int goal, int experience, int confidence)
        {
            // Takes and releases the guard by itself, so it has finished before UpdateDetailsAsync
            // takes the guard again.
            var details = await GetDetailsAsync();
            // For example, a stored goal 3, experience 1 and confidence 2 with the same arguments
            // gives false.
            return details.Goal != goal || details.Experience != experience || details.Confidence != confidence;
        }
        
        private async Task<bool> HasMembershipOption()
        {
            var options = await _membershipClient.GetMembershipOptionsAsync();
            return options.Any(o => o.Option == Api.Contracts.V2.MembershipOptionType.PayAsYouGoMember ||
                                    o.Option == Api.Contracts.V2.MembershipOptionType.PayAsYouGoRejoiner);
        }

        private async Task<OnboardingDetails> GetDetailsInternalAsync(bool excludeRulesIfSurveySeen = false)
        {
            // When member details are null, a fresh record is returned with no rules applied, so
            // both videos stay null and HasValidResponse keeps its default.
            var memberDetails = await _memberClient.GetMemberDetailsAsync();
            var onboardingDetails = new OnboardingDetails();
            
            if (memberDetails != null)
            {
                var cacheKey = string.Format(OnboardingCacheKey, memberDetails.Id.ExternalId);
                onboardingDetails = await _persistentCacheManager.GetOrCreateObjectAsync(cacheKey, () => new OnboardingDetails(), CacheProfile.Infinite);

                _trackingAppCenterService.TrackCustomEvent("OnboardingDetailsGetOrCreate", new Dictionary<string, string>
                {
                    { "OnboardingDetails.HasSeenSurveyPage", onboardingDetails.HasSeenSurveyPage.ToString() }
                });
                
                // Rules run unless the survey page has been seen and the caller also asked to
                // exclude them. The questionnaire is applied before the video rules, which read
                // HasAnsweredSurvey.
                if (!onboardingDetails.HasSeenSurveyPage || !excludeRulesIfSurveySeen)
                {
                    await ApplyQuestionnaire(onboardingDetails);
                    
                    ApplyWelcomeVideoRules(onboardingDetails);
                    ApplyDiscoverActivitiesVideoRules(onboardingDetails);
                }
            }

            return onboardingDetails;
        }
        
        private async Task<bool> DoesTrainingPlanAndSurveyGoalMatch(OnboardingDetails details)
        {
            if (!details.HasAnsweredSurvey)
            {
                return false;
            }
            
            var samePlan = await IsPotentialTrainingPlanSame(details.Goal, details.Experience, details.Confidence);
            if (samePlan)
            {
                return true;
            }

            return false;
        }

        private async Task ApplyQuestionnaire(OnboardingDetails details)
        {
            // Once the record holds answers, the server is not queried again.
            if (details.HasAnsweredSurvey)
            {
                details.HasValidResponse = true;
                return;
            }
            details.HasValidResponse = false;
            
            // A null result leaves HasValidResponse false. A non-null result with no answers marks
            // the response valid but leaves the stored answers unchanged.
            var remoteDetails = await _questionnaireClient.GetQuestionnaireAnswersAsync();
            if (remoteDetails != null)
            {
                if (remoteDetails.Answers?.Any() == true)
                {
                    details.Experience = GetAnswer(ExperienceQuestionId);
                    details.Confidence = GetAnswer(ConfidenceQuestionId);
                    details.Goal = GetAnswer(GoalQuestionId);
                }

                details.HasValidResponse = true;
            }

            int GetAnswer(int id)
            {
                // A question missing from the answers reads as 0.
                return remoteDetails.Answers.FirstOrDefault(b => b.QuestionId == id)?.SelectedOption ?? 0;
            }
        }

        private void ApplyWelcomeVideoRules(OnboardingDetails details)
        {
            if (details.WelcomeVideo == null)
            {
                details.WelcomeVideo = new OnboardingVideoDetails();
            }
            var onboardingVideoDetails = details.WelcomeVideo;
            
            // Visibility starts from whether the survey has been answered. A record with neither
            // Watched nor Shown set stays visible.
            onboardingVideoDetails.IsVisible = details.HasAnsweredSurvey;

            if (!onboardingVideoDetails.IsVisible)
            {
                return;
            }
            
            var dateTime = _dateProvider.GetCurrentBusinessDateTime().ToUniversalTime();
            // Watched takes precedence over Shown. For example, a video watched 2.5 days ago gives
            // 2.5 < 3 and stays visible. A video shown but never watched 7 days ago gives 7 < 7,
            // which is false, so it is hidden.
            if (onboardingVideoDetails.Watched.HasValue)
            {
                var totalTimeSinceWatched = dateTime - onboardingVideoDetails.Watched.Value.ToDateTimeUtc();
                onboardingVideoDetails.IsVisible = totalTimeSinceWatched.TotalDays < WelcomeDaysAvailableAfterWatched;
            }
            else if (onboardingVideoDetails.Shown.HasValue)
            {
                var totalTimeSinceShown = dateTime - onboardingVideoDetails.Shown.Value.ToDateTimeUtc();
                onboardingVideoDetails.IsVisible = totalTimeSinceShown.TotalDays < WelcomeDaysAvailableAfterSeen;
            }
        }

        private void ApplyDiscoverActivitiesVideoRules(OnboardingDetails details)
        {
            if (details.DiscoverClassesVideo == null)
            {
                details.DiscoverClassesVideo = new OnboardingVideoDetails();
            }
            var onboardingVideoDetails = details.DiscoverClassesVideo;
            
            // Follows the same rules as the welcome video, with a window of 3 days after watching
            // and 14 days after being shown. For example, a video shown 10 days ago and never
            // watched stays visible.
            onboardingVideoDetails.IsVisible = details.HasAnsweredSurvey;

            if (!onboardingVideoDetails.IsVisible)
            {
                return;
            }
            
            var dateTime = _dateProvider.GetCurrentBusinessDateTime().ToUniversalTime();
            if (onboardingVideoDetails.Watched.HasValue)
            {
                var totalTimeSinceWatched = dateTime - onboardingVideoDetails.Watched.Value.ToDateTimeUtc();
                onboardingVideoDetails.IsVisible = totalTimeSinceWatched.TotalDays < DiscoverActivitiesDaysAvailableAfterWatched;
            }
            else if (onboardingVideoDetails.Shown.HasValue)
            {
                var totalTimeSinceShown = dateTime - onboardingVideoDetails.Shown.Value.ToDateTimeUtc();
                onboardingVideoDetails.IsVisible = totalTimeSinceShown.TotalDays < DiscoverActivitiesDaysAvailableAfterSeen;
            }
        }
    }
}
