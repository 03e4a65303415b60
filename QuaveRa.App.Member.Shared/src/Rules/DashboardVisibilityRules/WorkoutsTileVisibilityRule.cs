/*
 * Decides whether the dashboard shows the workouts tile. The constructor sets the inherited
 * feature-switch flag and tile details from the injected providers. Visibility then depends only
 * on whether the messaging service's dashboard content holds a workouts tip. That check runs
 * synchronously and is returned as an already completed task.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Workouts;
using static QuaveRa.App.Member.Automation.Providers.TileAutomationIdProvider;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class WorkoutsTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IMessagingService _messagingService;

        public WorkoutsTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, IMessagingService messagingService)
        {
            _messagingService = messagingService;
            // This switch is taken from the Braze section of the feature-switch provider, not the
            // membership section.
            FeatureSwitchesVisibility = featureSwitchProvider.Braze.ShowWorkoutsTile;
            // The automation id is fully qualified because the WorkoutsTile view class and the
            // imported automation id member share the same name.
            Details = new TileDetails
            {
                View = typeof(WorkoutsTile),
                Order = dashboardConfigProvider.Config.TileOrder.Workouts,
                AutomationId = QuaveRa.App.Member.Automation.Providers.TileAutomationIdProvider.WorkoutsTile
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // Null content gives false through the null-conditional and ?? fallback. Empty content
            // or content with no tip also gives false: for example, three items with none marked
            // IsWorkoutsTip make Any return false.
            return Task.FromResult(_messagingService.DashboardContent?.Any(c => c.IsWorkoutsTip) ?? false);
        }
    }
}
