/*
 * Decides whether the preliminary-streak page should pop up, showing it at most once for each
 * preliminary period. Run checks the streak feature switch, loads the current streak from the
 * streak manager, and reads the list of preliminary popups already shown from member settings. If
 * that list holds the period's start date, Run returns null. Otherwise it adds a new shown-record
 * to member settings before it returns the navigation request, so the next Run for the same period
 * finds the record and returns null. The already-shown outcome and the newly-recorded outcome are
 * each reported as a custom tracking event.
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

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Rules
{
    public class PreliminaryStreakPopupRequestRule : IPopupRequestRule
    {
        /// <summary>
        /// Uses the same priority value as StreakMilestonePopupRequestRule.
        /// </summary>
        public int Priority => WellKnownPopupPriorities.Streaks;

        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IStreakManager _streakManager;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly INodaDateProvider _nodaDateProvider;

        public PreliminaryStreakPopupRequestRule(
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

        /// <summary>
        /// Returns null whenever no popup should be shown. A non-null result comes only after the
        /// shown-record has been saved.
        /// </summary>
        public async Task<IPopupRequest> Run()
        {
            if (!_featureSwitchProvider.Achievements.Streaks.ShowPopups)
            {
                return null;
            }

            // A null streak fails the type test below and falls through to the final null.
            var streak = await _streakManager.GetStreakAsync();
            // Only a preliminary streak that has no ExpiresIn value qualifies.
            if (streak is PreliminaryStreak preliminaryStreak && !preliminaryStreak.ExpiresIn.HasValue)
            {
                var previouslyShownPreliminaryPopups = await _memberSettingsProvider.GetSettingAsync(x => x.PreliminaryStreakPopupShown);

                // Matching uses only the start date. If LatestConditionMetStartDate is date D and
                // a stored entry also has D, the popup is suppressed no matter when that entry was
                // shown.
                if (previouslyShownPreliminaryPopups.Any(x=>x.StreakPeriodStartDate == preliminaryStreak.LatestConditionMetStartDate))
                {
                    _trackingAppCenterService.TrackCustomEvent("GetPreviouslyShownPreliminaryPopups", new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "PreliminaryStartDate", streak.LatestConditionMetStartDate.ToString()},
                        { "PopupAlreadyShown", "true" }
                    });
                    return null;
                }

                // For the first preliminary streak, while badge popups are on, this returns null
                // without saving a record. A later Run can therefore still show this popup once
                // the badge switch is off.
                if (preliminaryStreak.IsFirstPreliminaryStreak && _featureSwitchProvider.Achievements.Badges.ShowPopups)
                {
                    return null;
                }

                // Saving before returning is what makes the popup one-time. The stored entry pairs
                // the current zoned time with the period start date that the duplicate check
                // compares against.
                await _memberSettingsProvider.UpdateSettingsAsync(x => x.PreliminaryStreakPopupShown.Add(new PreliminaryStreakPopupShown(_nodaDateProvider.ZonedNow, preliminaryStreak.LatestConditionMetStartDate)));
                _trackingAppCenterService.TrackCustomEvent("UpdatePreviouslyShownPreliminaryPopups", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "PreliminaryStartDate", streak.LatestConditionMetStartDate.ToString()},
                    { "PopupAlreadyShown", "false" }
                });
                return new NavigationPopupRequest("PreliminaryStreakPage");
            }

            return null;
        }
    }
}
