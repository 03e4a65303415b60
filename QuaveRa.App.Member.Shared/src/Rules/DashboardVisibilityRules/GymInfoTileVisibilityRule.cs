/*
 * Dashboard tile rule for the gym info tile. It sets no status filter and does not override the
 * visibility check, so apart from what the base rule does by default, only its feature switch
 * decides whether the tile is shown.
 */
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymInfo;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    /// <summary>
    /// The details of the member's gym of interest, gated only by its feature switch.
    /// </summary>
    public class GymInfoTileVisibilityRule : BaseTileVisibilityRule
    {
        public GymInfoTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider)
        {
            // This is the only gate set here. IncludeStatus is left as the base rule has it.
            FeatureSwitchesVisibility = featureSwitchProvider.Gym.ShowInfoTile;

            Details = new TileDetails
            {
                View = typeof(GymInfoTile),
                Order = dashboardConfigProvider.Config.TileOrder.GymInfo,
                AutomationId = TileAutomationIdProvider.GymInfo,
            };
        }
    }
}
