/*
 * Defines a visits badge by tier and visit threshold, and derives its image ids from the
 * threshold; for example, 5 gives Resources.Svg.badge_achievement_locked_visits_5.svg.
 */
namespace QuaveRa.App.Member.Shared.Achievements.Badges.Models
{
    public class NumberOfVisitsBadge : IAchievementBadge
    {
        public AchievementBadgeLevels Level { get; }
        public string LockedBadgeResourceId { get; }
        public string UnlockedBadgeResourceId { get; }
        public int MinimumVisitCount { get; }

        public NumberOfVisitsBadge(AchievementBadgeLevels level, int minimumVisitCount)
        {
            Level = level;
            MinimumVisitCount = minimumVisitCount;

            LockedBadgeResourceId =
                $"Resources.Svg.badge_achievement_locked_visits_{minimumVisitCount}.svg";

            UnlockedBadgeResourceId =
                $"Resources.Svg.badge_achievement_unlocked_visits_{minimumVisitCount}.svg";
        }

        /// <summary>
        /// This is the key stored in member settings, for example
        /// NumberOfVisitsBadge:LevelBronze:MinimumVisitCount5. Changing the format stops stored ids
        /// from matching badges already recorded.
        /// </summary>
        public string GetBadgeId()
        {
            return $"NumberOfVisitsBadge:Level{Level}:MinimumVisitCount{MinimumVisitCount}";
        }
    }
}
