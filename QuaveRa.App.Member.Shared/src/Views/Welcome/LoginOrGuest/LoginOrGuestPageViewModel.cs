/*
 * View model for a screen offering a choice between logging in and continuing as a guest. Login
 * opens the member login page modally, while guest pushes the guest personal-details page. The
 * on-screen back command and the hardware back button share one default back handler.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Views.Welcome.LoginOrGuest
{
    public class LoginOrGuestPageViewModel : ViewModelBase
    {
        private ICommand loginCommand;
        private ICommand guestCommand;

        /// <summary>
        /// Change notification is raised only when a different command is assigned, so rebinding
        /// the same instance does not trigger a refresh.
        /// </summary>
        public ICommand LoginCommand
        {
            get => loginCommand;
            set
            {
                if (Equals(loginCommand, value)) return;
                loginCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand GuestCommand
        {
            get => guestCommand;
            set
            {
                if (Equals(guestCommand, value)) return;
                guestCommand = value;
                OnPropertyChanged();
            }
        }

        public LoginOrGuestPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            LoginCommand = HandledByPrismAsync(LoginAsync);
            GuestCommand = HandledByPrismAsync(GuestAsync);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The same back command instance serves both the screen's back button and the hardware
            // back button.
            OnHardwareBackButton = BackCommand;
        }

        private async Task LoginAsync()
        {
            await OnNavigateModalRequest("MemberLoginPage");
        }

        private async Task GuestAsync()
        {
            await OnNavigateRequest("GuestPersonalDetailsPage");
        }
    }
}
