/*
 * Shows the app-upgrade tile only when the cached messages client returns an upgrade message for
 * the running app version. The constructor wires the device service, version helper and messages
 * client, and sets the tile details and feature switch. The base rule's Run calls IsVisibleAsync
 * last, after its switch and status checks have passed.
 */
using System;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Helpers.AppVersion;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class AppUpgradeNotificationTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IAppDeviceService _appDeviceService;
        private readonly IAppVersionHelper _appVersionHelper;
        private readonly ICachedMessagesClient _messagesClient;

        public AppUpgradeNotificationTileVisibilityRule(IAppDeviceService appDeviceService,
            IAppVersionHelper appVersionHelper,
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            ICachedMessagesClient messagesClient)
        {
            _appDeviceService = appDeviceService;
            _appVersionHelper = appVersionHelper;
            _messagesClient = messagesClient;

            FeatureSwitchesVisibility = featureSwitchProvider.Messages.ShowAppUpgradeTile;

            Details = new TileDetails
            {
                View = typeof(AppUpgradeNotificationTile),
                Order = dashboardConfigProvider.Config.TileOrder.AppUpgradeNotification,
                AutomationId = TileAutomationIdProvider.AppUpgradeNotification
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The version number comes from the version helper, which combines the device's build
            // id and version name, so the lookup below depends on both values from the device
            // service.
            var version = _appVersionHelper.GetVersionNumber(_appDeviceService.GetAppBuildId(),
                _appDeviceService.GetAppVersionName());

            // A null result means there is no upgrade message for this version, which hides the
            // tile; any other result shows it.
            var notification = await _messagesClient.GetAppUpgradeMessageAsync(version);
            return notification != null;
        }
    }
}
