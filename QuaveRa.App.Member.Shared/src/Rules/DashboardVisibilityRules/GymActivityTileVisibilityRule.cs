/*
 * Sets up the GymActivityTile for the dashboard. It is gated by the activity feature switch and
 * excludes the GuestOnly status, with no runtime check of its own.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymActivity;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class GymActivityTileVisibilityRule : BaseTileVisibilityRule
    {
        public GymActivityTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider)
        {
            FeatureSwitchesVisibility = featureSwitchProvider.Activity.ShowTile;

            // ExcludeStatus is set to GuestOnly, while the day-pass rule sets IncludePackage
            // instead. This rule filters by status rather than by package.
            ExcludeStatus = GuestOnly;
            Details = new TileDetails
            {
                View = typeof(GymActivityTile),
                Order = dashboardConfigProvider.Config.TileOrder.GymActivity,
                AutomationId = TileAutomationIdProvider.GymActivity,
            };
        }
    }
}
