/*
 * Backs a page that offers two choices: opening the member join web address with a campaign value
 * added, or navigating in the app to the guest personal details page. The constructor turns both
 * choices, plus back navigation, into commands through HandledByPrismAsync. It also reads the
 * guest welcome-tile feature switch once, so IsGuestTileVisible holds the value read at
 * construction.
 */
using QuaveRa.App.Common.ViewModels;
using QuaveRa.App.Member.Shared.Builders;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.ViewModels.Base;
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Views.Welcome.TryFreeOrDayPass
{
    public class TryFreeOrDayPassPageViewModel : ViewModelBase
    {
        private readonly IUrlProvider _urlProvider;
        private readonly IUrlWithCampaignBuilder _urlWithCampaignBuilder;

        /// <summary>
        /// Seeded from the guest feature switch in the constructor and not read from the provider
        /// again afterwards.
        /// </summary>
        private bool _isGuestTileVisible;
        public bool IsGuestTileVisible
        {
            get => _isGuestTileVisible;
            set => SetProperty(ref _isGuestTileVisible, value);
        }

        private ICommand _dayPassCommand;
        public ICommand DayPassCommand
        {
            get => _dayPassCommand;
            set => SetProperty(ref _dayPassCommand, value);
        }

        private ICommand _tryTheAppCommand;
        public ICommand TryTheAppCommand
        {
            get => _tryTheAppCommand;
            set => SetProperty(ref _tryTheAppCommand, value);
        }

        public TryFreeOrDayPassPageViewModel(
            IUrlProvider urlProvider, 
            IUrlWithCampaignBuilder urlWithCampaignBuilder,
            IFeatureSwitchProvider featureSwitchProvider,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _urlProvider = urlProvider;
            _urlWithCampaignBuilder = urlWithCampaignBuilder;
            DayPassCommand = HandledByPrismAsync(DayPassAsync);
            TryTheAppCommand = HandledByPrismAsync(TryTheAppAsync);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            IsGuestTileVisible = featureSwitchProvider.Guest.ShowWelcomeTile;
        }

        private async Task DayPassAsync()
        {
            // The campaign value tags this page's join button, and the builder combines it with
            // the member join address.
            var url = _urlWithCampaignBuilder.BuildUrl(_urlProvider.MemberJoinUrl, "welcomepage_join_cta_gyms");
            await OnNavigateExternalRequestAsync(url);
        }

        /// <summary>
        /// The target page is named by a string key, and no navigation parameters are passed.
        /// </summary>
        private Task TryTheAppAsync() => OnNavigateRequest("GuestPersonalDetailsPage", null);
    }
}
