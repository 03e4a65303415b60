/*
 * Decides whether to request the badge page popup for the member's latest unlocked, not yet shown
 * badge. It stands aside for the first-visit badge when streak popups are on and the streak is the
 * first preliminary one with no expiry. That is exactly the case in which the first-visit
 * preliminary streak rule requests its own page, so the two rules never both return a request for
 * the same state.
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
    public class BadgesPopupRequestRule : IPopupRequestRule
    {
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IStreakManager _streakManager;
        private readonly IAchievementBadgeService _achievementBadgeService;

        public int Priority => WellKnownPopupPriorities.Badges;

        public BadgesPopupRequestRule(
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
            if (!_featureSwitchProvider.Achievements.Badges.ShowPopups)
            {
                return null;
            }

            // Null here means either no badge has been earned or the latest one was already marked
            // as shown.
            var achievementBadge = await _achievementBadgeService.GetLatestUnlockedAchievementForPopup();
            if (achievementBadge == null)
            {
                return null;
            }

            if (achievementBadge.Badge.MinimumVisitCount == 1)
            {
                if (_featureSwitchProvider.Achievements.Streaks.ShowPopups)
                {
                    var streak = await _streakManager.GetStreakAsync();

                    if (streak is PreliminaryStreak preliminaryStreak
                        && preliminaryStreak.IsFirstPreliminaryStreak
                        && (!preliminaryStreak.ExpiresIn.HasValue))
                    {
                        return null;
                    }
                }
            }

            // The badge travels to the page under the achievementBadge navigation key. This rule
            // does not itself mark the popup as shown.
            return new NavigationPopupRequest("AchievementBadgePage", new NavigationParameters
            {
                {"achievementBadge", achievementBadge }
            });
        }
    }
}
