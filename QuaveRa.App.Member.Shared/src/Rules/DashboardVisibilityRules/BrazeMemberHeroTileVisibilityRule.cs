/*
 * Decides whether the full-screen BrazeMemberHeroTile appears on the dashboard. It shows only when
 * a dashboard content card reports IsMemberHeroTile. The first such card's extras may change its
 * order and its full-width and full-height defaults.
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
    public class BrazeMemberHeroTileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeMemberHeroTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // Shares ShowHeroTile with the gym hero rule, so one flag controls both hero tiles.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowHeroTile;

            // Full width and full height are defaults only; FullWidth and FullHeight bool extras
            // on the matched card replace them.
            Details = new TileDetails
            {
                IsFullWidth = true,
                IsFullHeight = true,
                View = typeof(BrazeMemberHeroTile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeMemberHero,
                AutomationId = TileAutomationIdProvider.BrazeMemberHero,
            };
        }

        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsMemberHeroTile;
    }
}
