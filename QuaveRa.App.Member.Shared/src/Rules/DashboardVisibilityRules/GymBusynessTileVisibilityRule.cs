/*
 * Sets up the GymBusynessTile for the dashboard with its configured order. The gym busyness switch
 * is the only condition this rule adds.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class GymBusynessTileVisibilityRule : BaseTileVisibilityRule
    {
        public GymBusynessTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider)
        {

            // No IsVisibleAsync override and no package or status filter are set, so this switch
            // is this rule's only gate.
            FeatureSwitchesVisibility = featureSwitchProvider.Gym.ShowBusynessTile;

            Details = new TileDetails
            {
                View = typeof(GymBusynessTile),
                Order = dashboardConfigProvider.Config.TileOrder.GymBusyness,
                AutomationId = TileAutomationIdProvider.GymBusyness,
            };
        }
    }
}
