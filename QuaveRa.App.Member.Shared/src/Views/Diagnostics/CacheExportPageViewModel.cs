/*
 * View model that loads the member settings once during initialisation, serialises them to
 * indented JSON with NodaTime converters, and exposes the text for display and sharing.
 * OnInitializeAsync fills CacheText. ShareCommand passes whatever CacheText holds at the moment of
 * the tap to the share service, and CacheText is null until loading completes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Views.Diagnostics
{
    /// <summary>
    /// Developer page: the member settings kept in the persistent cache (gym of interest, push
    /// token, prompts shown, favourites, backup QR code...) as indented JSON, which can be shared.
    /// </summary>
    public class CacheExportPageViewModel : ViewModelBase
    {
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IShareLauncherService _shareLauncherService;
        private string _cacheText;

        public CacheExportPageViewModel(
            IMemberSettingsProvider memberSettingsProvider,
            IShareLauncherService shareLauncherService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _memberSettingsProvider = memberSettingsProvider;
            _shareLauncherService = shareLauncherService;

            ShareCommand = HandledByPrism(() => _shareLauncherService.LaunchShare("Cache", CacheText));
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button reuses BackCommand, so both leave the page the same way.
            OnHardwareBackButton = BackCommand;
        }

        public string CacheText
        {
            get => _cacheText;
            private set
            {
                // The ordinal comparison skips the change notification when the same JSON is
                // assigned again.
                if (string.Equals(_cacheText, value, StringComparison.Ordinal)) return;
                _cacheText = value;
                OnPropertyChanged(nameof(CacheText));
            }
        }

        public ICommand ShareCommand { get; }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            var settings = await _memberSettingsProvider.GetSettingsAsync();
            // Adds the NodaTime converters, with time zones resolved from the TZDB provider, so
            // any NodaTime values in the settings serialise in NodaTime's text formats.
            var serializerSettings = new JsonSerializerSettings { Formatting = Formatting.Indented }
                .ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
            CacheText = JsonConvert.SerializeObject(settings, serializerSettings);
        }
    }
}
