/*
 * View model for a page whose one command sends the user to the app store entry for the running
 * platform.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.AppUpgrade.Pages
{
    public class MandatoryUpgradePageViewModel : ViewModelBase
    {
        private readonly IAppConfiguration _appConfiguration;

        public MandatoryUpgradePageViewModel(IViewModelBaseServices baseViewModelServices, IAppConfiguration appConfiguration)
            : base(baseViewModelServices)
        {
            _appConfiguration = appConfiguration;

            UpgradeAppCommand = HandledByPrismAsync(UpgradeAppAsync);
        }

        public ICommand UpgradeAppCommand { get; }

        private async Task UpgradeAppAsync()
        {
            // Any platform other than iOS, Android included, gets the Android store URL from
            // configuration.
            var storeUrl = Device.RuntimePlatform == "iOS" ? _appConfiguration.Store.Ios : _appConfiguration.Store.Android;
            // The chosen URL is handed to the base class's external navigation.
            await OnNavigateExternalRequestAsync(storeUrl);
        }
    }
}
