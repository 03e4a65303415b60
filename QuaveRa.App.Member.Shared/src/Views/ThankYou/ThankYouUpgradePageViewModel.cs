using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Events;

namespace QuaveRa.App.Member.Shared.Views.ThankYou
{
    /// <summary>
    /// Thank-you page shown after an upgrade to the standard membership. Close leaves the page;
    /// the account link refreshes the account details and opens the account page.
    /// </summary>
    public class ThankYouUpgradePageViewModel : ViewModelBase
    {
        public ThankYouUpgradePageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            CloseButtonCommand = HandledByPrismAsync(DefaultCloseAsync);
            CloseCommand = CloseButtonCommand;
            OnHardwareBackButton = CloseButtonCommand;
            NavigateAccountPageReset = HandledByPrismAsync(NavigateAccountPageResetAsync);
        }

        public ICommand CloseButtonCommand { get; }

        public ICommand NavigateAccountPageReset { get; }

        private Task NavigateAccountPageResetAsync()
        {
            // The account page reloads member and membership on this event, so it shows the new
            // membership.
            EventAggregator.GetEvent<MemberAccountDetailsResetEvent>().Publish();
            return OnNavigateRequest("MemberAccountPage", null);
        }
    }
}
