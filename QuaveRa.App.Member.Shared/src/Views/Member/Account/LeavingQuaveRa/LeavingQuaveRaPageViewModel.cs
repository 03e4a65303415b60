/*
 * Backs the page about leaving membership by wiring close, back-button, stop-membership and
 * help-centre commands to Prism-handled async actions. On initialization it asks the cached
 * membership client which options the member has, and shows the stop button only when a suspend or
 * terminate option is present. Both link commands open a URL from the URL provider as a modal
 * navigation. Feature switches gate the help-centre command at construction and the options lookup
 * at initialization.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.LeavingQuaveRa
{
    public class LeavingQuaveRaPageViewModel : ViewModelBase
    {
        private readonly IUrlProvider _urlProvider;
        private readonly ICachedMembershipClient _membershipClient;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DelegateCommand _stopMembershipCommand;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DelegateCommand _viewHelpCentreCommand;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isStopMembershipVisible;

        public DelegateCommand StopMembershipCommand
        {
            get => _stopMembershipCommand;
            set
            {
                // Setting the same command again raises no change notification.
                if (Equals(_stopMembershipCommand, value))
                    return;

                _stopMembershipCommand = value;
                OnPropertyChanged(nameof(StopMembershipCommand));
            }
        }

        public DelegateCommand ViewHelpCentreCommand
        {
            get => _viewHelpCentreCommand;
            set
            {
                if (Equals(_viewHelpCentreCommand, value))
                    return;

                _viewHelpCentreCommand = value;
                OnPropertyChanged(nameof(ViewHelpCentreCommand));
            }
        }

        public bool IsStopMembershipVisible
        {
            get => _isStopMembershipVisible;
            private set
            {
                if (_isStopMembershipVisible == value)
                    return;

                _isStopMembershipVisible = value;
                OnPropertyChanged(nameof(IsStopMembershipVisible));
            }
        }

        public LeavingQuaveRaPageViewModel(
            IViewModelBaseServices baseViewModelServices,
            IUrlProvider urlProvider,
            ICachedMembershipClient membershipClient) : base(baseViewModelServices)
        {
            _urlProvider = urlProvider;
            _membershipClient = membershipClient;

            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The hardware back button shares the close command, so both close the page the same
            // way.
            OnHardwareBackButton = CloseCommand;

            StopMembershipCommand = HandledByPrismAsync(StopMembership);

            // When this switch is off, ViewHelpCentreCommand stays null, so anything bound to it
            // gets no command.
            if (FeatureSwitchProvider.HelpCentre.ShowLeavingPageButton)
            {
                ViewHelpCentreCommand = HandledByPrismAsync(ViewHelpCentre);
            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // With the switch off, the options call is skipped and IsStopMembershipVisible keeps
            // its default of false.
            if (!FeatureSwitchProvider.Membership.Leave.ShowStopMembershipButton)
            {
                return;
            }

            var options = await _membershipClient.GetMembershipOptionsAsync();

            // Options of only other types give false, and so does an empty list. A single
            // TerminateMembership entry among other options gives true.
            IsStopMembershipVisible = options.Any(membershipOption =>
            membershipOption.Option == MembershipOptionType.SuspendSubscriptionMembership ||
            membershipOption.Option == MembershipOptionType.TerminateMembership);
        }

        private Task StopMembership()
        {
            return OnNavigateModalRequest(_urlProvider.AccountCancelUrl);
        }

        private Task ViewHelpCentre()
        {
            return OnNavigateModalRequest(_urlProvider.HelpCentreFreezingOrEndingUrl);
        }
    }
}
