/*
 * For a member whose latest unshown badge is the first-visit badge, this rule replaces the badge
 * popup with the preliminary first-visit streak page. It requires badge and streak popups both
 * switched on and a first preliminary streak with no expiry. Otherwise it returns null and leaves
 * the badge to the general badges rule.
 */
using System;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Achievements.Badges.Services;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Managers;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Factories.Popups;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Rules
{
    public class FirstVisitBadgePreliminaryStreakPopupRequestRule : IPopupRequestRule
    {
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IStreakManager _streakManager;
        private readonly IAchievementBadgeService _achievementBadgeService;

        public int Priority => WellKnownPopupPriorities.Badges;

        public FirstVisitBadgePreliminaryStreakPopupRequestRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IStreakManager streakManager,
            IAchievementBadgeService achievementBadgeService)
        {
            _featureSwitchProvider = featureSwitchProvider;
            _streakManager = streakManager;
            _achievementBadgeService = achievementBadgeService;
        }

        public async Task<IPopupRequest> Run()
        {
            if (_featureSwitchProvider.Achievements.Badges.ShowPopups
                && _featureSwitchProvider.Achievements.Streaks.ShowPopups)
            {
                var achievementBadge = await _achievementBadgeService.GetLatestUnlockedAchievementForPopup();
                // Only the one-visit badge qualifies; null also covers badges that were already
                // shown.
                if (achievementBadge == null || achievementBadge.Badge.MinimumVisitCount != 1)
                {
                    return null;
                }

                var streak = await _streakManager.GetStreakAsync();

                if (streak is PreliminaryStreak preliminaryStreak
                    && preliminaryStreak.IsFirstPreliminaryStreak
                    && (!preliminaryStreak.ExpiresIn.HasValue))
                {
                    // Marks the badge as shown before returning, so later runs find no unshown
                    // badge. Neither rule offers it again until a higher badge becomes the latest.
                    await _achievementBadgeService.UpdateUnlockedAchievementPopupShown(achievementBadge);
                    return new NavigationPopupRequest("PreliminaryFirstVisitStreakPage", null);
                }
            }

            return null;
        }
    }
}
