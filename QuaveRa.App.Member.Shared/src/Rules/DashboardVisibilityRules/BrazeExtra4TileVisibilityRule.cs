/*
 * Decides whether the BrazeExtra4Tile appears on the dashboard. It shows only when a dashboard
 * content card reports IsBrazeExtra4Tile. The card's extras can then override the order and size
 * set up in the constructor.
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
    public class BrazeExtra4TileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeExtra4TileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // Uses the ShowMemberTile switch, the same one read by the Braze member and Extra3
            // rules.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowMemberTile;

            // Order here is only the starting value; an Order extra on the matched card replaces
            // it when visibility is checked.
            Details = new TileDetails
            {
                View = typeof(BrazeExtra4Tile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeExtra4,
                AutomationId = TileAutomationIdProvider.BrazeExtra4,
            };
        }

        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsBrazeExtra4Tile;
    }
}
