/*
 * Decides whether the full-screen BrazeGymHeroTile appears on the dashboard. It shows only when a
 * dashboard content card reports IsGymHeroTile. It starts full width and full height, but the
 * matched card's extras may change either value.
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
    public class BrazeGymHeroTileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeGymHeroTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // ShowHeroTile is also the switch for the Braze member hero rule, so both hero tiles
            // depend on the same flag.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowHeroTile;

            // Both size flags start true; a FullWidth or FullHeight bool extra on the matched card
            // overrides the matching flag.
            Details = new TileDetails
            {
                IsFullWidth = true,
                IsFullHeight = true,
                View = typeof(BrazeGymHeroTile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeGymHero,
                AutomationId = TileAutomationIdProvider.BrazeGymHero
            };
        }

        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsGymHeroTile;
    }
}
