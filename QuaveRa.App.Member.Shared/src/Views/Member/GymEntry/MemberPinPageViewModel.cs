/*
 * Fetches the member's gym access PIN from the cached member client when the page is navigated to.
 * It stores the PIN in a property that raises a change only when the text differs. One close
 * command serves the close button, the base CloseCommand and the hardware back button.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Member.GymEntry
{
    /// <summary>
    /// Shows the member's gym access PIN. The PIN is read from the cached member details when the
    /// page opens; until then the page shows a busy indicator.
    /// </summary>
    public class MemberPinPageViewModel : ViewModelBase
    {
        private readonly ICachedMemberClient _memberClient;
        private string _memberPin;

        public MemberPinPageViewModel(ICachedMemberClient memberClient, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _memberClient = memberClient;
            // DefaultCloseAsync first tries to pop a modal page and falls back to going back in
            // the stack.
            ClosePinPageCommand = HandledByPrismAsync(DefaultCloseAsync);
            CloseCommand = ClosePinPageCommand;
            OnHardwareBackButton = ClosePinPageCommand;
        }

        public string MemberPin
        {
            get => _memberPin;
            set
            {
                // An ordinal comparison means an identical PIN raises no change notification.
                if (string.Equals(_memberPin, value, StringComparison.Ordinal)) return;
                _memberPin = value;
                OnPropertyChanged(nameof(MemberPin));
            }
        }

        public ICommand ClosePinPageCommand { get; }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // The PIN is fetched only while none is held, so returning to the page reuses it. A
            // null member leaves the PIN null, so the next visit asks again.
            if (string.IsNullOrEmpty(MemberPin))
            {
                var member = await _memberClient.GetMemberDetailsAsync();
                MemberPin = member?.GymAccessPin;
            }
        }
    }
}
