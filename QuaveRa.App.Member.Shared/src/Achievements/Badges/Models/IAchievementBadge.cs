/*
 * Describes one badge: its tier, an identifier, and resource ids for its locked and unlocked
 * states.
 */
namespace QuaveRa.App.Member.Shared.Achievements.Badges.Models
{
    public interface IAchievementBadge
    {
        AchievementBadgeLevels Level { get; }
        string GetBadgeId();
        string LockedBadgeResourceId { get; }
        string UnlockedBadgeResourceId { get; }
    }
}
