/*
 * View model for a page offering to turn on push notifications, exposing two commands that both
 * end by requesting navigation back with a null argument. The turn-on path first awaits the
 * registration service's enable call, and the not-now path skips it.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Services.PushNotifications;

namespace QuaveRa.App.Member.Shared.Views.PushNotifications.PushNotificationOptInPage
{
    public class PushNotificationOptInPageViewModel : ViewModelBase
    {
        private readonly IPushNotificationRegistrationService _pushNotificationRegistrationService;
        private ICommand notNowCommand;
        private ICommand turnOnCommand;
        /// <summary>
        /// Assigning the same command instance again raises no property-changed notification.
        /// </summary>
        public ICommand NotNowCommand { get => notNowCommand; set { if (Equals(notNowCommand, value)) return; notNowCommand = value; OnPropertyChanged(nameof(NotNowCommand)); } }

        public ICommand TurnOnCommand { get => turnOnCommand; set { if (Equals(turnOnCommand, value)) return; turnOnCommand = value; OnPropertyChanged(nameof(TurnOnCommand)); } }
        public PushNotificationOptInPageViewModel(IPushNotificationRegistrationService pushNotificationRegistrationService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _pushNotificationRegistrationService = pushNotificationRegistrationService;
            NotNowCommand = HandledByPrismAsync(NotNowCommandHandler);
            TurnOnCommand = HandledByPrismAsync(TurnOnCommandHandlerAsync);
        }

        private async Task TurnOnCommandHandlerAsync()
        {
            await _pushNotificationRegistrationService.EnableAsync();
            // This runs only after EnableAsync completes, so an exception from enabling leaves the
            // page without navigating back.
            await OnNavigateBackRequest(null);
        }

        private Task NotNowCommandHandler()
        {
            // Returns the navigation task directly instead of awaiting it, since nothing follows.
            return OnNavigateBackRequest(null);
        }
    }
}
