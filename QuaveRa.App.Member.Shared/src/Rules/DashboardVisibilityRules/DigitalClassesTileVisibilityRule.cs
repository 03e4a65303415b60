/*
 * Sets up the DigitalClassesTile for the dashboard with its configured order. The training
 * digital-classes switch is the only condition this rule adds.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class DigitalClassesTileVisibilityRule : BaseTileVisibilityRule
    {
        public DigitalClassesTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider)
        {
            // This rule does not override IsVisibleAsync, so member details play no part in this
            // rule's own decision.
            FeatureSwitchesVisibility = featureSwitchProvider.Training.DigitalClasses.ShowTile;

            Details = new TileDetails
            {
                View = typeof(DigitalClassesTile),
                Order = dashboardConfigProvider.Config.TileOrder.DigitalClasses,
                AutomationId = TileAutomationIdProvider.DigitalClasses
            };
        }
    }
}
