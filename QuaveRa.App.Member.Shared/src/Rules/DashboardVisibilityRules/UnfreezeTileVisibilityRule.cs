/*
 * Shows the unfreeze tile when the freeze membership service reports that a frozen member can
 * unfreeze. The constructor fixes the feature switch and tile details, and the check hands back
 * the service's own task.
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

    public class UnfreezeTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IFreezeMembershipService _freezeMembershipService;

        public UnfreezeTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, IFreezeMembershipService freezeMembershipService)
        {
            _freezeMembershipService = freezeMembershipService;
            FeatureSwitchesVisibility = featureSwitchProvider.Membership.Unfreeze.ShowTile;

            Details = new TileDetails
            {
                View = typeof(UnfreezeTile),
                Order = dashboardConfigProvider.Config.TileOrder.Unfreeze,
                AutomationId = TileAutomationIdProvider.Unfreeze,
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The service's task is returned without being awaited, so a faulted or cancelled task
            // reaches the caller unchanged. The member argument plays no part in the answer.
            return _freezeMembershipService.FrozenMemberCanUnfreeze();
        }
    }
}
