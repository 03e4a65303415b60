using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Builders;
using QuaveRa.App.Member.Shared.Providers.Urls;

namespace QuaveRa.App.Member.Shared.Views.Welcome.JoinOrRestart
{
    /// <summary>
    /// Welcome choice between joining (the join journey on the web) and restarting an ended
    /// membership (sign in first, then the restart journey). Each tile shows only while its command
    /// exists, and a command exists only while its feature switch is on.
    /// </summary>
    public class JoinOrRestartPageViewModel : ViewModelBase
    {
        private readonly IUrlProvider _urlProvider;
        private readonly IUrlWithCampaignBuilder _urlWithCampaignBuilder;

        public JoinOrRestartPageViewModel(
            IUrlProvider urlProvider,
            IUrlWithCampaignBuilder urlWithCampaignBuilder,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _urlProvider = urlProvider;
            _urlWithCampaignBuilder = urlWithCampaignBuilder;

            if (FeatureSwitchProvider.Membership.Join.ShowWelcomeTile)
            {
                JoinCommand = HandledByPrismAsync(JoinAsync);
            }

            if (FeatureSwitchProvider.Membership.Rejoin.ShowWelcomeTile)
            {
                RestartCommand = HandledByPrismAsync(RestartAsync);
            }

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }

        public ICommand JoinCommand { get; }

        public ICommand RestartCommand { get; }

        private Task JoinAsync()
        {
            var url = _urlWithCampaignBuilder.BuildUrl(_urlProvider.MemberJoinUrl, "welcomepage_rejoin_join_cta");
            return OnNavigateExternalRequestAsync(url);
        }

        private Task RestartAsync() => OnNavigateRequest("RestartMembershipLoginPage", null);
    }
}
