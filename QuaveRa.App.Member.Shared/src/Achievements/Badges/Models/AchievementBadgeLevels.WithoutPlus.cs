/*
 * Badge tiers, implicitly numbered 0 (Black) to 3 (Gold).
 */
namespace QuaveRa.App.Member.Shared.Achievements.Badges.Models
{
    public enum AchievementBadgeLevels
    {
        Black,
        Bronze,
        Silver,
        Gold
    }
}
