/*
 * Offers the training tile to members without an active training plan. The feature switch and tile
 * details are fixed at construction. Each visibility check asks the training plan service whether
 * a plan is active and inverts the answer.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class TrainingTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly ITrainingPlanService _trainingPlanService;

        public TrainingTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            ITrainingPlanService trainingPlanService)
        {
            _trainingPlanService = trainingPlanService;
            FeatureSwitchesVisibility = featureSwitchProvider.Training.Plans.ShowTile;

            Details = new TileDetails
            {
                View = typeof(TrainingTile),
                Order = dashboardConfigProvider.Config.TileOrder.Training,
                AutomationId = TileAutomationIdProvider.Training,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The member argument is not used; the plan service answers without it.
            var hasActivePlan = await _trainingPlanService.HasActivePlanAsync();

            // An active plan gives false and hides the tile; no active plan gives true and shows
            // it.
            return !hasActivePlan;
        }
    }
}
