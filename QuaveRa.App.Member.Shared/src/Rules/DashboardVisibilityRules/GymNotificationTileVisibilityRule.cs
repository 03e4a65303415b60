/*
 * Dashboard tile rule for the gym notification tile. The constructor sets the feature switch and
 * the tile details. IsVisibleAsync asks the gym info service for the current gym notification each
 * time visibility is checked and shows the tile only when a notification comes back. No status
 * filter is set, so membership status is left to the base rule.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    /// <summary>
    /// The notice of the member's gym of interest; shown only while that gym has one.
    /// </summary>
    public class GymNotificationTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IGymInfoService _gymInfoService;

        public GymNotificationTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IGymInfoService gymInfoService)
        {
            _gymInfoService = gymInfoService;

            FeatureSwitchesVisibility = featureSwitchProvider.Messages.ShowGymTile;

            Details = new TileDetails
            {
                View = typeof(GymNotificationTile),
                Order = dashboardConfigProvider.Config.TileOrder.GymNotification,
                AutomationId = TileAutomationIdProvider.GymNotification,
            };
        }

        /// <summary>
        /// The member argument is not used, so which notification counts is up to the service.
        /// </summary>
        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The service is awaited on each check, so visibility follows whatever the service
            // returns at that moment, and a null result hides the tile.
            var notification = await _gymInfoService.GetCurrentGymNotification();
            return notification != null;
        }
    }
}
