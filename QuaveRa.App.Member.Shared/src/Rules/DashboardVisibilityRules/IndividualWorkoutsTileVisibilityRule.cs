/*
 * Defines the individual workouts dashboard tile from a training feature switch and its configured
 * order and automation id. It overrides no visibility check, so the switch value and these fixed
 * details are all this rule supplies.
 */
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.IndividualWorkouts;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class IndividualWorkoutsTileVisibilityRule : BaseTileVisibilityRule
    {
        public IndividualWorkoutsTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider)
        {
            // The switch comes from the individual workouts group under Training, not from
            // Training.Plans, which the training tile rule reads.
            FeatureSwitchesVisibility = featureSwitchProvider.Training.IndividualWorkouts.ShowTile;

            Details = new TileDetails
            {
                View = typeof(IndividualWorkoutsTile),
                Order = dashboardConfigProvider.Config.TileOrder.IndividualWorkoutsTile,
                AutomationId = TileAutomationIdProvider.IndividualWorkoutsTile,
            };
        }
    }
}
