/*
 * Shows the upgrade-to-premium tile when the upgrade service reports that a premium upgrade is
 * available. The feature switch and tile details are set once in the constructor, and each
 * visibility check passes the service's task straight through.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class UpgradeToPremiumTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IShowUpgradeService _upgradeService;

        public UpgradeToPremiumTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, IShowUpgradeService upgradeService)
        {
            _upgradeService = upgradeService;
            FeatureSwitchesVisibility = featureSwitchProvider.Membership.Upgrade.Premium.ShowTile;

            Details = new TileDetails
            {
                View = typeof(UpgradeToPremiumTile),
                Order = dashboardConfigProvider.Config.TileOrder.UpgradeToPremium,
                AutomationId = TileAutomationIdProvider.UpgradeToPremium,
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The task is returned without being awaited, so its result or fault goes straight to
            // the caller. The member argument is ignored; only the upgrade service decides
            // availability.
            return _upgradeService.IsPremiumUpgradeAvailableAsync();
        }
    }
}
