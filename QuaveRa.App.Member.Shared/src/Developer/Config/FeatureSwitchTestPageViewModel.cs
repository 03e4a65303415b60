/*
 * Drives a developer page that shows every dynamic configuration value and the user attributes the
 * configuration service holds. Each refresh clears the displayed switches, reinitialises the
 * service, reloads all values and then rereads the user fields. The page runs a manual refresh
 * each time it is navigated to. The two refresh commands differ only in the flag passed to
 * GetAllValues.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Services.Configuration;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Developer.Config
{
    public class FeatureSwitchTestPageViewModel : ViewModelBase
    {
        private readonly IDynamicConfigService _configurationService;
        private IAppConfiguration _appConfiguration { get; set; }
        public ICommand ManualRefreshCommand { get; protected set; }
        public ICommand ShowHideUserCommand { get; protected set; }
        public ICommand CacheRefreshCommand { get; protected set; }
        public bool UserInfoVisibility { get; private set; }
        public string ExternalID { get; private set; }
        public string SelectedBrand { get; private set; }
        public string SDKKey { get; private set; }
        public string VersionNumber { get; private set; }
        public string FullVersion { get; private set; }
        public string SelectedGym { get; private set; }
        
        /// <summary>
        /// Replaced with an empty dictionary at the start of each refresh so old values are dropped
        /// before reloading; if Initialise or GetAllValues throws, it stays empty.
        /// </summary>
        public IDictionary<string, object> FeatureSwitches { get; private set; }

        public FeatureSwitchTestPageViewModel(
            IDynamicConfigService configurationService,
            IAppConfiguration appConfiguration,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _configurationService = configurationService;
            _appConfiguration = appConfiguration;
            
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The hardware back button shares the close command, so both close the page the same
            // way.
            OnHardwareBackButton = CloseCommand;

            ManualRefreshCommand = HandledByPrismAsync(ManualRefresh);
            ShowHideUserCommand = HandledByPrismAsync(ShowHideUser);
            CacheRefreshCommand = HandledByPrismAsync(CacheRefresh);
        }

        private async Task ShowHideUser()
        {
            UserInfoVisibility = !UserInfoVisibility;
        }
        
        private async Task ManualRefresh()
        {
            FeatureSwitches = new Dictionary<string, object>();
            // Initialise is given null here, whereas GroupBrandManager calls it with no arguments.
            await _configurationService.Initialise(null);
            FeatureSwitches = await _configurationService.GetAllValues(true);
            RepopulateUserValues();
        }
        
        private async Task CacheRefresh()
        {
            FeatureSwitches = new Dictionary<string, object>();
            await _configurationService.Initialise(null);
            FeatureSwitches = await _configurationService.GetAllValues(false);
            RepopulateUserValues();
        }

        /// <summary>
        /// Reads the user fields by fixed keys from the configuration service after values are
        /// reloaded. The SDK key comes from the injected app configuration rather than from that
        /// service.
        /// </summary>
        private void RepopulateUserValues()
        {
            ExternalID = _configurationService.GetUserValue("id");
            SelectedBrand = _configurationService.GetUserValue("brand");
            VersionNumber = _configurationService.GetUserValue("version");
            FullVersion = _configurationService.GetUserValue("fullVersion");
            SelectedGym = _configurationService.GetUserValue("gym");
            SDKKey = _appConfiguration.ConfigCatSdkKey;
        }

        public override async Task OnNavigatedToAsync(Prism.Navigation.INavigationParameters parameters)
        {
            base.OnNavigatedToAsync(parameters);

            // Every navigation to the page triggers a full manual refresh rather than reusing
            // earlier values.
            await ManualRefresh();
        }

    }
}
