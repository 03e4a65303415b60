/*
 * Decides whether the BrazeExtra3Tile appears on the dashboard. It shows only when a dashboard
 * content card reports IsBrazeExtra3Tile. The shared Braze base rule lets that card's extras
 * change the tile's order and size.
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
    public class BrazeExtra3TileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeExtra3TileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // Reads the same ShowMemberTile switch as the Braze member and Extra4 rules, so
            // turning that switch off affects all three tiles together.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowMemberTile;

            Details = new TileDetails
            {
                View = typeof(BrazeExtra3Tile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeExtra3,
                AutomationId = TileAutomationIdProvider.BrazeExtra3,
            };
        }

        /// <summary>
        /// Picks the card that drives this tile; the base rule uses the first card in the dashboard
        /// content that passes this test.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsBrazeExtra3Tile;
    }
}
