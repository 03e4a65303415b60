/*
 * Groups the streak tile and streak popup switches; unlike badges, it has no sub-tab switch.
 */
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Shared.Achievements.FeatureSwitches
{
    public interface IAchievementStreaksFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
        bool ShowPopups { get; }
    }
}
