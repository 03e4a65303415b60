/*
 * Configures a dashboard tile backed by messaging content cards. It takes the member-tile feature
 * switch plus its own view, order and automation id, and passes the messaging service to the base
 * rule.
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
    public class BrazeExtra1TileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeExtra1TileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, IMessagingService messagingService) : base(messagingService)
        {
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowMemberTile;

            Details = new TileDetails
            {
                View = typeof(BrazeExtra1Tile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeExtra1,
                AutomationId = TileAutomationIdProvider.BrazeExtra1
            };
        }

        /// <summary>
        /// Only cards flagged for this first extra tile count as valid, which keeps it apart from
        /// the second extra tile that shares the same feature switch.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsBrazeExtra1Tile;
    }
}
