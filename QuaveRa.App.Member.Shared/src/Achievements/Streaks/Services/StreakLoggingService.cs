/*
 * Turns the current streak state into one analytics user event and two custom attributes,
 * streak_length and streak_milestone. LogStreak matches on the streak's runtime type and values to
 * pick the event and its properties. It builds a hash key from the event name, a date and, where
 * present, the properties, then posts the event through the user event service and sets the
 * attributes. A null streak is logged as a lost streak and keyed by the start of the current week,
 * because there is no streak date to use.
 */
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Helpers.Tracking;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Services
{
    public class StreakLoggingService : IStreakLoggingService
    {
        private readonly IUserEventService _userEventService;
        private readonly IUserEventPropertiesHelper _userEventPropertiesHelper;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IUserEventHashKeyHelper _userEventHashKeyHelper;
        private readonly INodaDateProvider _nodaDateProvider;

        public StreakLoggingService(IUserEventService userEventService, IUserEventPropertiesHelper userEventPropertiesHelper, IAppConfiguration appConfiguration, IUserEventHashKeyHelper userEventHashKeyHelper, INodaDateProvider nodaDateProvider)
        {
            _userEventService = userEventService;
            _userEventPropertiesHelper = userEventPropertiesHelper;
            _appConfiguration = appConfiguration;
            _userEventHashKeyHelper = userEventHashKeyHelper;
            _nodaDateProvider = nodaDateProvider;
        }

        /// <summary>
        /// Cases are tested top to bottom, so the milestone case must stay above the general
        /// MaintainedStreak case. If it moved below, a streak whose length equals its previous
        /// milestone would be logged as a plain length increase.
        /// </summary>
        public void LogStreak(StreakModelBase streak)
        {
            switch (streak)
            {
                // For example, length 6 with previous milestone 6 posts StreakMilestoneReached,
                // while length 7 with previous milestone 6 falls to the later MaintainedStreak
                // case and posts StreakLengthIncreased.
                case MaintainedStreak maintainedStreak when maintainedStreak.Length == maintainedStreak.PreviousMilestone:
                    var streakMilestoneReachedEvent = WellKnownUserEvents.StreakMilestoneReached;
                    var streakMilestoneReachedProperties = _userEventPropertiesHelper.GetStreakProperties(streakMilestone: streak.PreviousMilestone);
                    _userEventService.PostEvent(streakMilestoneReachedEvent, _userEventHashKeyHelper.GetStreakHashKey(streakMilestoneReachedEvent.EventName, streak.LatestConditionMetStartDate, streakMilestoneReachedProperties), streakMilestoneReachedProperties);
                    SetStreakAttributes(streak.Length, streak.PreviousMilestone);
                    break;

                // Only streaks that expire sooner than the configured threshold count as at risk.
                // With a threshold of 2, ExpiresIn 1 posts StreakAtRisk, while ExpiresIn 2 skips
                // this case.
                case UnmaintainedStreak unmaintainedStreak when unmaintainedStreak.ExpiresIn < _appConfiguration.Achievements.Streaks.BrazeStreakAtRiskThresholdDays:
                    var streakAtRiskEvent = WellKnownUserEvents.StreakAtRisk;
                    var streakAtRiskProperties = _userEventPropertiesHelper.GetStreakProperties(streakLength: streak.Length);
                    _userEventService.PostEvent(streakAtRiskEvent, _userEventHashKeyHelper.GetStreakHashKey(streakAtRiskEvent.EventName, streak.LatestConditionMetStartDate, streakAtRiskProperties), streakAtRiskProperties);
                    SetStreakAttributes(streak.Length, streak.PreviousMilestone);
                    break;

                // For a preliminary streak the length attribute is fixed at 1 whatever its Length,
                // and the event carries no extra properties.
                case PreliminaryStreak _:
                    var streakStartedEvent = WellKnownUserEvents.StreakPreliminaryStarted;
                    _userEventService.PostEvent(streakStartedEvent, _userEventHashKeyHelper.GetStreakHashKey(streakStartedEvent.EventName, streak.LatestConditionMetStartDate));
                    SetStreakAttributes(1, streak.PreviousMilestone);
                    break;

                case MaintainedStreak _:
                    var streakIncreasedEvent = WellKnownUserEvents.StreakLengthIncreased;
                    var streakIncreasedProperties = _userEventPropertiesHelper.GetStreakProperties(streakLength: streak.Length);
                    _userEventService.PostEvent(streakIncreasedEvent, _userEventHashKeyHelper.GetStreakHashKey(streakIncreasedEvent.EventName, streak.LatestConditionMetStartDate, streakIncreasedProperties), streakIncreasedProperties);
                    SetStreakAttributes(streak.Length, streak.PreviousMilestone);
                    break;

                // A lost streak resets both attributes to 0 and keys its event on the current
                // week's start date.
                case null:
                    var streakLostEvent = WellKnownUserEvents.StreakLost;
                    _userEventService.PostEvent(streakLostEvent, _userEventHashKeyHelper.GetStreakHashKey(streakLostEvent.EventName, _nodaDateProvider.GetStartDateOfCurrentWeek()));
                    SetStreakAttributes(0, 0);
                    break;
            }
        }

        /// <summary>
        /// A missing milestone is written as "0", the same value a lost streak sets, so both
        /// attributes are always number strings.
        /// </summary>
        private void SetStreakAttributes(int streakLength, int? streakMilestone)
        {
            _userEventService.SetCustomAttribute("streak_length", $"{streakLength}");
            _userEventService.SetCustomAttribute("streak_milestone", streakMilestone.HasValue ? $"{streakMilestone.Value}" : $"{0}");
        }
    }
}
