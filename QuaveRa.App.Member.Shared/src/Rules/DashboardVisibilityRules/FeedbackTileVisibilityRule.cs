/*
 * Sets up the FeedbackTile for the dashboard with its configured order. The feedback feature
 * switch is the only condition this rule itself sets.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class FeedbackTileVisibilityRule : BaseTileVisibilityRule
    {
        public FeedbackTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider)
        {
            // No IsVisibleAsync override follows, so this switch is the only check this rule
            // contributes.
            FeatureSwitchesVisibility = featureSwitchProvider.Feedback.ShowTile;

            Details = new TileDetails
            {
                View = typeof(FeedbackTile),
                Order = dashboardConfigProvider.Config.TileOrder.Feedback,
                AutomationId = TileAutomationIdProvider.Feedback,
            };
        }
    }
}
