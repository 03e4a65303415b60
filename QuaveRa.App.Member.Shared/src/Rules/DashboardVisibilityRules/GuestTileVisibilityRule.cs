/*
 * Dashboard tile rule for the guest join tile. It sets only the base rule's feature switch, the
 * guest-only status filter and the tile's view, order and automation id, and it adds no visibility
 * check of its own.
 */
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Guest;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    /// <summary>
    /// The join offer for guests; members never see it.
    /// </summary>
    public class GuestTileVisibilityRule : BaseTileVisibilityRule
    {
        public GuestTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider)
        {
            FeatureSwitchesVisibility = featureSwitchProvider.Guest.ShowTile;
            IncludeStatus = GuestOnly;

            // The order comes from the dashboard config, so the tile's place among the others is
            // set there and not here.
            Details = new TileDetails
            {
                View = typeof(GuestTile),
                Order = dashboardConfigProvider.Config.TileOrder.Guest,
                AutomationId = TileAutomationIdProvider.Guest,
            };
        }
    }
}
