/*
 * Decides whether the full-screen BrazeHealthHeroTile appears on the dashboard. It shows only when
 * a dashboard content card reports IsHealthHeroTile. The first such card can override its order
 * and its full-width and full-height defaults.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeHero;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class BrazeHealthHeroTileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeHealthHeroTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // Uses its own ShowHealthHeroTile switch, unlike the gym and member hero rules, which
            // both read ShowHeroTile.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowHealthHeroTile;

            // Starts full width and full height; a card extra set to false for FullWidth or
            // FullHeight shrinks the tile in that direction.
            Details = new TileDetails
            {
                IsFullWidth = true,
                IsFullHeight = true,
                View = typeof(BrazeHealthHeroTile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeHealthHero,
                AutomationId = TileAutomationIdProvider.BrazeHealthHero,
            };
        }

        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsHealthHeroTile;
    }
}
