/*
 * Dashboard tile rule for the next workout tile. The constructor sets the training plan feature
 * switch and the tile details, and IsVisibleAsync passes the decision to the training plan
 * service's active-plan check. The member passed in is not used, and no status filter is set here.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.NextWorkout;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    /// <summary>
    /// The next workout of the member's training plan; shown only while a plan is active (the
    /// training tile offers to start one otherwise).
    /// </summary>
    public class NextWorkoutTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly ITrainingPlanService _trainingPlanService;

        public NextWorkoutTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            ITrainingPlanService trainingPlanService)
        {
            _trainingPlanService = trainingPlanService;
            FeatureSwitchesVisibility = featureSwitchProvider.Training.Plans.ShowNextWorkoutTile;

            Details = new TileDetails
            {
                View = typeof(NextWorkoutTile),
                Order = dashboardConfigProvider.Config.TileOrder.NextWorkout,
                AutomationId = TileAutomationIdProvider.NextWorkout,
            };
        }

        /// <summary>
        /// This is not async: the service's task is returned as it is, so its result, or any
        /// exception it faults with, reaches the base rule unchanged.
        /// </summary>
        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            return _trainingPlanService.HasActivePlanAsync();
        }
    }
}
