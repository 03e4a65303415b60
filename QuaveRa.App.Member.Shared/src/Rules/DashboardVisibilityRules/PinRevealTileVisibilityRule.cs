/*
 * Defines the PIN reveal tile from the gym access feature switch and its configured order and
 * automation id. It adds no member-specific visibility check.
 */
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymEntry;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class PinRevealTileVisibilityRule : BaseTileVisibilityRule
    {
        public PinRevealTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider)
        {
            // No Priority is set, unlike the gym selector rule, so this tile keeps the inherited
            // value.
            FeatureSwitchesVisibility = featureSwitchProvider.Gym.Access.ShowPinTile;

            Details = new TileDetails
            {
                View = typeof(PinRevealTile),
                Order = dashboardConfigProvider.Config.TileOrder.PinReveal,
                AutomationId = TileAutomationIdProvider.PinReveal,
            };
        }
    }
}
