/*
 * Ordered set of badge tiers that the resource converter matches against its lookup entries.
 */
namespace QuaveRa.App.Member.Shared.Achievements.Badges.Models
{
    public enum AchievementBadgeLevels
    {
        Black,
        Bronze,
        Silver,
        Gold,
        Plus
    }
}
