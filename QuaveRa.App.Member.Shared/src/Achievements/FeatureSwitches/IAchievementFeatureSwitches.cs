/*
 * Nests the badge and streak switch groups under one achievement group, so both are reached
 * through a single dependency.
 */
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Shared.Achievements.FeatureSwitches
{
    public interface IAchievementFeatureSwitches : IGroupedFeatureSwitches
    {
        IAchievementBadgesFeatureSwitches Badges { get; }
        IAchievementStreaksFeatureSwitches Streaks { get; }
    }
}
