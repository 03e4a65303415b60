/*
 * Builds the app-upgrade notice for a dashboard tile. LoadNotificationAsync turns the device's
 * build id and version name into a version number. It asks the cached messages client for an
 * upgrade message for that version. If one comes back, it sets Notification with translated text,
 * the message's level and, when the tile is enabled, the app store Url. The feature switch read
 * once in the constructor sets IsEnabled, which therefore also decides whether a tap leads
 * anywhere.
 */
using System;
using System.Threading.Tasks;
using Akavache;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Helpers.AppVersion;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Platform;
using Splat;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{
    [ResourceClass(Category = "AppUpgradeNotificationTileText")]
    public class AppUpgradeNotificationTileViewModel : AppNotificationsTileViewModel
    {
        private readonly IAppDeviceService _appDeviceService;
        private readonly IAppVersionHelper  _appVersionHelper;
        private readonly ICachedMessagesClient _messagesClient;
        private readonly IUrlProvider _urlProvider;

        [ResourceString]
        private readonly string _appVersionSlightlyBehind;

        public AppUpgradeNotificationTileViewModel(IUrlProvider urlProvider,
            IAppDeviceService appDeviceService,
            IAppVersionHelper appVersionHelper,
            ICachedMessagesClient messagesClient,
            IFeatureSwitchProvider featureSwitchProvider,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _urlProvider = urlProvider;
            _messagesClient = messagesClient;
            _appDeviceService = appDeviceService;
            _appVersionHelper = appVersionHelper;
            
            IsEnabled = featureSwitchProvider.Messages.EnableAppUpgradeTile;
        }
        
        protected override async Task LoadNotificationAsync()
        {
            var version = _appVersionHelper.GetVersionNumber(_appDeviceService.GetAppBuildId(), _appDeviceService.GetAppVersionName());
            var message = await _messagesClient.GetAppUpgradeMessageAsync(version);
            // With no message for this version, Notification keeps whatever it held before, which
            // is null at first.
            if (message == null)
            {
                return;
            }

            // A null translation for the message id falls back to _appVersionSlightlyBehind. A
            // null Url makes the base class ignore taps.
            var text = TranslationService.GetTranslation(message.Id, "AppUpgradeNotificationTileText");
            Notification = new UrlMessage
            {
                Text = text ?? _appVersionSlightlyBehind,
                Level = message.Level,
                Url = IsEnabled ? _urlProvider.AppStoreUrl : null
            };
        }
    }
}
