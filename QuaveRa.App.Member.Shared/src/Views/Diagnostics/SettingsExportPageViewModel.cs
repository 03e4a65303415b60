/*
 * Serializes the whole IAppConfiguration object once, at construction, into indented JSON and
 * keeps it in SettingsText. ShareCommand hands that same text, titled "Settings", to the platform
 * share launcher, so configuration changed later shows up only when the view model is created
 * again.
 */
using System;
using System.Windows.Input;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Views.Diagnostics
{
    /// <summary>
    /// Developer page: the app settings in force (the embedded configuration after environment
    /// overrides) as indented JSON, which can be shared.
    /// </summary>
    public class SettingsExportPageViewModel : ViewModelBase
    {
        private readonly IShareLauncherService _shareLauncherService;

        public SettingsExportPageViewModel(
            IAppConfiguration appConfiguration,
            IShareLauncherService shareLauncherService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _shareLauncherService = shareLauncherService;

            // NodaTime values in the configuration need the NodaTime converters, and the TZDB
            // provider is what they use to write and read time zones.
            var serializerSettings = new JsonSerializerSettings { Formatting = Formatting.Indented }
                .ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
            SettingsText = JsonConvert.SerializeObject(appConfiguration, serializerSettings);

            ShareCommand = HandledByPrism(() => _shareLauncherService.LaunchShare("Settings", SettingsText));
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            OnHardwareBackButton = CloseCommand;
        }

        public string SettingsText { get; }

        public ICommand ShareCommand { get; }
    }
}
