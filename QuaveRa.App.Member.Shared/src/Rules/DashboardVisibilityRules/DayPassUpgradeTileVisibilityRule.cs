/*
 * Sets up the DayPassUpgradeTile for the dashboard. It is gated by the day-pass join switch and
 * limited by package to DayPassOnly, with no further check of its own.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class DayPassUpgradeTileVisibilityRule : BaseTileVisibilityRule
    {
        public DayPassUpgradeTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider)
        {
            FeatureSwitchesVisibility = featureSwitchProvider.Membership.Join.ShowDayPassTile;
            // This rule does not override IsVisibleAsync, so the package restriction and the
            // feature switch are the only conditions it sets.
            IncludePackage = DayPassOnly;
            Details = new TileDetails
            {
                View = typeof(DayPassUpgradeTile),
                Order = dashboardConfigProvider.Config.TileOrder.DayPassUpgrade,
                AutomationId = TileAutomationIdProvider.DayPassUpgrade,
            };
        }
    }
}
