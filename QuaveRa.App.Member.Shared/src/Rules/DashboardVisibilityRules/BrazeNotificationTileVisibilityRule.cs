/*
 * Decides whether the full-screen BrazeNotificationTile appears on the dashboard. It shows only
 * when a dashboard content card reports IsNotificationTile. The first such card may override its
 * order and its full-width and full-height defaults through its extras.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeNotification;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class BrazeNotificationTileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeNotificationTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // Gated by ShowNotificationTile, a switch no other rule among these reads.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowNotificationTile;

            // Starts full width and full height like the hero tiles; FullWidth or FullHeight
            // extras on the matched card can change either flag.
            Details = new TileDetails
            {
                IsFullWidth = true,
                IsFullHeight = true,
                View = typeof(BrazeNotificationTile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeNotification,
                AutomationId = TileAutomationIdProvider.BrazeNotification,
            };
        }

        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsNotificationTile;
    }
}
