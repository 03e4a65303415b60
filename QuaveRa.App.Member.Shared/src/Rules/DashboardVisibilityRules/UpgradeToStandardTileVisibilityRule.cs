/*
 * Decides whether the dashboard shows the tile offering an upgrade to standard membership. The
 * constructor fills the inherited feature-switch flag and tile details from the injected
 * providers. The visibility check then defers entirely to the upgrade service, and the member
 * details it receives are never consulted.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;
using static QuaveRa.App.Member.Automation.Providers.TileAutomationIdProvider;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class UpgradeToStandardTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IShowUpgradeService _upgradeService;

        public UpgradeToStandardTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IShowUpgradeService upgradeService)
        {
            _upgradeService = upgradeService;

            // The feature-switch value is read from the membership upgrade section of the provider
            // when the rule is constructed.
            FeatureSwitchesVisibility = featureSwitchProvider.Membership.Upgrade.Standard.ShowTile;

            // The tile's position comes from the dashboard config's tile order, and its automation
            // id is the statically imported UpgradeToStandard member.
            Details = new TileDetails
            {
                View = typeof(UpgradeToStandardTile),
                Order = dashboardConfigProvider.Config.TileOrder.UpgradeToStandard,
                AutomationId = UpgradeToStandard
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The service's task is returned unawaited, so its result or fault reaches the caller
            // through that task.
            return _upgradeService.IsStandardUpgradeAvailableAsync();
        }
    }
}
