/*
 * Defines the member benefits tile from its feature switch and configured order and keeps guest
 * members out through ExcludeStatus rather than through an overridden visibility check.
 */
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class MemberBenefitsTileVisibilityRule : BaseTileVisibilityRule
    {
        public MemberBenefitsTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider)
        {
            FeatureSwitchesVisibility = featureSwitchProvider.MemberBenefits.ShowTile;

            // The inherited GuestOnly set is used as an exclusion here, the opposite of the
            // IncludeStatus = PendingOnly filter on the pre-join equipment tile.
            ExcludeStatus = GuestOnly;

            Details = new TileDetails
            {
                View = typeof(MemberBenefitsTile),
                Order = dashboardConfigProvider.Config.TileOrder.MemberBenefits,
                AutomationId = TileAutomationIdProvider.MemberBenefits,
            };
        }
    }
}
