/*
 * Decides whether the streak milestone page should pop up for the milestone most recently reached,
 * showing it at most once per milestone and date. Run returns null when streak popups are switched
 * off, when there is no streak, when the streak is still preliminary, or when either the previous
 * milestone or its met date is missing. It then compares these against the milestone popups
 * already recorded in member settings. A match is tracked and suppressed. Otherwise a new record
 * is saved before the navigation request, carrying the streak model, is returned.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Managers;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Factories.Popups;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Rules
{
    public class StreakMilestonePopupRequestRule : IPopupRequestRule
    {
        public int Priority => WellKnownPopupPriorities.Streaks;

        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IStreakManager _streakManager;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly INodaDateProvider _nodaDateProvider;

        public StreakMilestonePopupRequestRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IStreakManager streakManager,
            IMemberSettingsProvider memberSettingsProvider,
            ITrackingAppCenterService trackingAppCenterService, INodaDateProvider nodaDateProvider)
        {
            _featureSwitchProvider = featureSwitchProvider;
            _streakManager = streakManager;
            _memberSettingsProvider = memberSettingsProvider;
            _trackingAppCenterService = trackingAppCenterService;
            _nodaDateProvider = nodaDateProvider;
        }

        public async Task<IPopupRequest> Run()
        {
            if (!_featureSwitchProvider.Achievements.Streaks.ShowPopups)
            {
                return null;
            }

            StreakModelBase streak = await _streakManager.GetStreakAsync();
            // Preliminary streaks are handled by PreliminaryStreakPopupRequestRule, so only
            // non-preliminary streaks reach the milestone check.
            if (streak is null || streak is PreliminaryStreak)
            {
                return null;
            }

            // Both values are needed. Together they identify the popup in the stored list, and
            // both are unwrapped with .Value when the record is saved.
            if (streak.PreviousMilestone.HasValue && streak.PreviousMilestoneMetDate.HasValue)
            {
                var previouslyShownMilestonePopups = await _memberSettingsProvider.GetSettingAsync(x => x.StreakMilestonePopupsShown);

                // A record must match on both fields. With PreviousMilestone 6 met on date D, a
                // stored entry of milestone 6 on D suppresses the popup. Milestone 3 on D, or
                // milestone 6 on another date, does not.
                if (previouslyShownMilestonePopups.Any(x => x.MilestonePeriodStartDate == streak.PreviousMilestoneMetDate && x.Milestone == streak.PreviousMilestone))
                {
                    _trackingAppCenterService.TrackCustomEvent("GetPreviouslyShownMilestonePopups", new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "Milestone", streak.PreviousMilestone.ToString()},
                        { "MilestoneStartDate", streak.PreviousMilestoneMetDate.ToString()},
                        { "PopupAlreadyShown", "true" }
                    });
                    return null;
                }

                // Recording before returning means a second Run for the same milestone and date
                // takes the duplicate branch and returns null.
                await _memberSettingsProvider.UpdateSettingsAsync(x => x.StreakMilestonePopupsShown.Add(new StreakMilestonePopupShown(streak.PreviousMilestone.Value, _nodaDateProvider.ZonedNow, streak.PreviousMilestoneMetDate.Value)));

                _trackingAppCenterService.TrackCustomEvent("UpdatePreviouslyShownMilestonePopups", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Milestone", streak.PreviousMilestone.ToString()},
                    { "MilestoneStartDate", streak.PreviousMilestoneMetDate.ToString()},
                    { "PopupAlreadyShown", "false" }
                });
                // The streak model is passed to the milestone page as the navigation parameter
                // named StreakModel.
                return new NavigationPopupRequest("StreaksMilestonePage", new NavigationParameters { { "StreakModel", streak } });
            }

            return null;
        }
    }
}
