/*
 * Pairs a visits badge definition with the moment the member earned it; a null date means the
 * badge is still locked.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Models
{
    public class MemberAchievementBadge
    {
        public NumberOfVisitsBadge Badge { get; }
        public LocalDateTime? AchievedOn { get; }

        /// <summary>
        /// Selects the unlocked image id once a date is set, and the locked one otherwise.
        /// </summary>
        public string BadgeResourceId =>
            AchievedOn.HasValue ? Badge.UnlockedBadgeResourceId : Badge.LockedBadgeResourceId;

        public MemberAchievementBadge(NumberOfVisitsBadge badge, LocalDateTime? achievedOn)
        {
            Badge = badge;
            AchievedOn = achievedOn;
        }
    }
}
