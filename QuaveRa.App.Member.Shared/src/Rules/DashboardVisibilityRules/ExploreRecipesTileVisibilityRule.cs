/*
 * Decides whether the ExploreRecipesTile appears on the dashboard. It uses the messaging service's
 * dashboard content and shows the tile only when that content exists and contains no nutrition tip
 * card.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreRecipes;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class ExploreRecipesTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IMessagingService _messagingService;

        public ExploreRecipesTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IMessagingService messagingService)
        {
            _messagingService = messagingService;

            FeatureSwitchesVisibility = featureSwitchProvider.Other.ShowRecipeTile;
            Details = new TileDetails
            {
                View = typeof(ExploreRecipesTile),
                Order = dashboardConfigProvider.Config.TileOrder.ExploreRecipes,
                AutomationId = TileAutomationIdProvider.ExploreRecipesTile,
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The comparison with false handles null: null content makes the left side null, which
            // is not equal to false, so the tile is hidden. An empty list gives Any false, so the
            // tile is shown. Any nutrition tip hides it.
            return Task.FromResult(_messagingService.DashboardContent?.Any(c => c.IsNutritionTip) == false);
        }
    }
}
