/*
 * Decides whether the BrazeMemberTile appears on the dashboard. It shows only when a dashboard
 * content card reports IsMemberTile. That card's extras may replace the configured order and the
 * default size.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class BrazeMemberTileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeMemberTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // The Extra3 and Extra4 rules read this same ShowMemberTile switch.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowMemberTile;

            Details = new TileDetails
            {
                View = typeof(BrazeMemberTile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeMember,
                AutomationId = TileAutomationIdProvider.BrazeMember,
            };
        }

        /// <summary>
        /// Only the first card in the dashboard content with IsMemberTile set drives this tile; any
        /// later matching cards are ignored.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsMemberTile;

    }
}
