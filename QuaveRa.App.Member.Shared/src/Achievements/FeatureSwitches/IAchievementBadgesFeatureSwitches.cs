/*
 * Groups switches that separately toggle the badge tile, badge popups and the badges sub-tab.
 */
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Shared.Achievements.FeatureSwitches
{
    public interface IAchievementBadgesFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
        bool ShowPopups { get; }
        bool ShowSubTab { get; }
    }
}
