/*
 * Decides whether the BrazeGymTile appears on the dashboard. It shows only when a dashboard
 * content card reports IsGymTile, and the first such card may adjust its order and size.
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
    public class BrazeGymTileVisibilityRule : BrazeTileVisibilityRule
    {
        public BrazeGymTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
                : base(messagingService)
        {
            // Gated by ShowGymTile rather than the member-tile switch used by the other
            // standard-size Braze rules.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowGymTile;

            // No size flags are set here, so the tile keeps the TileDetails defaults unless the
            // matched card supplies FullWidth or FullHeight extras.
            Details = new TileDetails
            {
                View = typeof(BrazeGymTile),
                Order = dashboardConfigProvider.Config.TileOrder.BrazeGym,
                AutomationId = TileAutomationIdProvider.BrazeGym,
            };
        }

        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsGymTile;
    }
}
