/*
 * Shows the nutrition tile only while the messaging service holds dashboard content with at least
 * one nutrition tip. The feature switch and display details are fixed in the constructor. Each
 * visibility check reads the service's current content synchronously and returns the answer as an
 * already completed task.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Nutrition;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class NutritionTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IMessagingService _messagingService;

        public NutritionTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, IMessagingService messagingService)
        {
            _messagingService = messagingService;
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowNutritionTile;

            Details = new TileDetails
            {
                View = typeof(NutritionTile),
                Order = dashboardConfigProvider.Config.TileOrder.Nutrition,
                AutomationId = TileAutomationIdProvider.NutritionTile,
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // A null DashboardContent counts as no content, so the tile stays hidden until the
            // service has content. For example, null gives false, and a list with one nutrition
            // tip among other items gives true.
            var hasContent = _messagingService.DashboardContent?.Any(c => c.IsNutritionTip) ?? false;

            return Task.FromResult(hasContent);
        }
    }
}
