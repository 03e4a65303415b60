/*
 * Decides whether the BringABuddyTile appears on the dashboard. Besides the BringABuddy feature
 * switch, it asks the buddy service whether the member may invite a buddy.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Buddies;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class BringABuddyTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IBuddyService _buddyService;

        public BringABuddyTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IBuddyService buddyService)
        {
            _buddyService = buddyService;

            FeatureSwitchesVisibility = featureSwitchProvider.BringABuddy.ShowTile;

            Details = new TileDetails
            {
                View = typeof(BringABuddyTile),
                Order = dashboardConfigProvider.Config.TileOrder.BringABuddy,
                AutomationId = TileAutomationIdProvider.BringABuddy,
            };
        }

        /// <summary>
        /// The answer comes entirely from CanMemberInviteBuddy. Because the call is awaited, any
        /// exception from the buddy service reaches the caller of this method.
        /// </summary>
        protected override async Task<bool> IsVisibleAsync(AppModels.Member.MemberDetails member)
        {
            return await _buddyService.CanMemberInviteBuddy();
        }
    }
}
