/*
 * Configures a second dashboard tile backed by messaging content cards. It uses the same
 * member-tile switch as the first extra tile, its own view, order and automation id, and passes
 * the messaging service to the base rule.
 */
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class BrazeExtra2TileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeExtra2TileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, IMessagingService messagingService) : base(messagingService)
        {
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowMemberTile;

            Details = new TileDetails
            {
                View = typeof(BrazeExtra2Tile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeExtra2,
                AutomationId = TileAutomationIdProvider.BrazeExtra2
            };
        }

        /// <summary>
        /// Only cards flagged for this second extra tile count as valid, so a card meant for the
        /// first tile is not picked up here.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsBrazeExtra2Tile;
    }
}
