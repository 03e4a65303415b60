/*
 * Shows the support and tips tile when the messaging service's current dashboard content holds at
 * least one onboarding tip. It works like the nutrition tile, which looks for nutrition tips in
 * the same content. The check reads state the service already holds and returns the answer as a
 * completed task.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.SupportAndTips;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class SupportAndTipsTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IMessagingService _messagingService;

        public SupportAndTipsTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, IMessagingService messagingService)
        {
            _messagingService = messagingService;
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowSupportTipsTile;

            Details = new TileDetails
            {
                View = typeof(SupportAndTipsTile),
                Order = dashboardConfigProvider.Config.TileOrder.SupportAndTips,
                AutomationId = TileAutomationIdProvider.SupportAndTipsTile,
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // Null content counts as nothing to show. For example, content that holds only
            // nutrition tips gives false here even though the nutrition tile would show.
            var hasContent = _messagingService.DashboardContent?.Any(c => c.IsOnboardingTip) ?? false;

            return Task.FromResult(hasContent);
        }
    }
}
