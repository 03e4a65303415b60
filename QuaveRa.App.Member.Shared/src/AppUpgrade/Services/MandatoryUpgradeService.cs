/*
 * Decides whether the running app version must be upgraded and remembers a positive answer in
 * app-wide settings. IsUpgradeRequiredAsync builds the version string from the device build id and
 * version name. It returns true at once if settings already flag that exact version, and clears a
 * flag left by a different version. Otherwise it asks the cached messages client, and stores the
 * version and flag when that version is unsupported, so later calls skip the lookup.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers.AppWideSettings;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Helpers.AppVersion;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.AppUpgrade.Services
{
    public class MandatoryUpgradeService : IMandatoryUpgradeService
    {
        private readonly IAppWideSettingsProvider _appWideSettingsProvider;
        private readonly IAppVersionHelper _appVersionHelper;
        private readonly IAppDeviceService _appDeviceService;
        private readonly ICachedMessagesClient _cachedMessagesClient;

        public MandatoryUpgradeService(
            IAppWideSettingsProvider appWideSettingsProvider,
            IAppVersionHelper appVersionHelper,
            IAppDeviceService appDeviceService,
            ICachedMessagesClient cachedMessagesClient)
        {
            _appWideSettingsProvider = appWideSettingsProvider;
            _appVersionHelper = appVersionHelper;
            _appDeviceService = appDeviceService;
            _cachedMessagesClient = cachedMessagesClient;
        }

        public async Task<bool> IsUpgradeRequiredAsync()
        {
            var appVersion = GetAppVersion();

            if (_appWideSettingsProvider.IsAppVersionOutOfDate)
            {
                // A stored flag counts only for an equal version string; stored "1.2" against a
                // current "1.3" clears it and falls through to the lookup.
                if (_appWideSettingsProvider.OutOfDateAppVersion == appVersion)
                    return true;
                else
                    SetOutOfDateAppSettings(false, string.Empty);
            }

            if (await IsAppOutOfDateInApiAsync(appVersion))
            {
                SetOutOfDateAppSettings(true, appVersion);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null message or any exception from the lookup yields false, so a failed check never
        /// forces an upgrade.
        /// </summary>
        private async Task<bool> IsAppOutOfDateInApiAsync(string appVersion)
        {
            var isUpgradeRequired = false;

            try
            {
                var appUpgradeMessage = await _cachedMessagesClient.GetAppUpgradeMessageAsync(appVersion);
                if (appUpgradeMessage != null)
                    isUpgradeRequired = !appUpgradeMessage.IsSupported;
            }
            catch { }

            return isUpgradeRequired;
        }

        /// <summary>
        /// Passing false with an empty string resets both settings together.
        /// </summary>
        private void SetOutOfDateAppSettings(bool isAppVersionOutOfDate, string appVersion)
        {
            _appWideSettingsProvider.OutOfDateAppVersion = appVersion;
            _appWideSettingsProvider.IsAppVersionOutOfDate = isAppVersionOutOfDate;
        }

        private string GetAppVersion()
        {
            return _appVersionHelper.GetVersionNumber(_appDeviceService.GetAppBuildId(), _appDeviceService.GetAppVersionName());
        }
    }
}
