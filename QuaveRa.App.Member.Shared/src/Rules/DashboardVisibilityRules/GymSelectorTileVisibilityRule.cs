/*
 * Defines the gym selector dashboard tile. Its on/off flag comes from a gym feature switch, and
 * its view type, position and automation id are all set once when the rule is built. It overrides
 * no per-member visibility check.
 */
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymSelector;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class GymSelectorTileVisibilityRule : BaseTileVisibilityRule
    {
        public GymSelectorTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider)
        {
            FeatureSwitchesVisibility = featureSwitchProvider.Gym.ShowGymSelectorTile;

            Details = new TileDetails
            {
                View = typeof(GymSelectorTile),
                Order = dashboardConfigProvider.Config.TileOrder.GymSelector,
                AutomationId = TileAutomationIdProvider.GymSelector,
            };

            // This is the only rule in these files that sets Priority, here to High; the other
            // rules leave it at the inherited value.
            Priority = TilePriority.High;
        }
    }
}
