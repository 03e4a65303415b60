/*
 * Drives the page shown to a blocked member. On navigation it reads the member status and blocked
 * reason, asks the factory for a matching action, and shows that action's title, message and
 * button text. Next runs the action, logging out before or after it depending on whether the
 * action needs authentication. When the action is not a web journey and WhatsApp is switched on
 * and allowed, the button instead logs out and opens a WhatsApp chat. Back and the hardware back
 * button log out and return to login.
 */
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Actions.MemberBlocked;
using QuaveRa.App.Member.Shared.Factories;
using QuaveRa.App.Member.Shared.Services.Feedback;
using QuaveRa.App.Member.Shared.Services.Login;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Welcome.BlockedMember
{
    [ResourceClass(Category = "BlockedMemberPageText")]
    public class BlockedMemberPageViewModel : ViewModelBase
    {
        private readonly ISocialMediaFeedbackService _socialMediaFeedbackService;
        private readonly IMemberBlockedActionFactory _memberBlockedActionFactory;
        private readonly ILogoutService _logoutService;
        /// <summary>
        /// Replaces the action's button text when the WhatsApp path is chosen.
        /// </summary>
        [ResourceString]
        private readonly string _whatsAppButton = null;

        /// <summary>
        /// Assigned only when both navigation keys are present; the Next command and the WhatsApp
        /// check read it.
        /// </summary>
        private IMemberBlockedAction _selectedAction;
        private DelegateCommand _nextCommand;
        private string _messageText;
        private string _actionText;
        
        public DelegateCommand NextCommand
        {
            get => _nextCommand;
            set
            {
                // Raising a change only on a real swap lets the bound button pick up the WhatsApp
                // command set during navigation.
                if (Equals(_nextCommand, value)) return;

                _nextCommand = value;
                OnPropertyChanged();
            }
        }

        public string MessageText
        {
            get => _messageText;
            private set
            {
                if (string.Equals(_messageText, value)) return;

                _messageText = value;
                OnPropertyChanged();
            }
        }

        public string ActionText
        {
            get => _actionText;
            private set
            {
                if (string.Equals(_actionText, value)) return;

                _actionText = value;
                OnPropertyChanged();
            }
        }

        public BlockedMemberPageViewModel(
            IMemberBlockedActionFactory memberBlockedActionFactory,
            ILogoutService logoutService,
            ISocialMediaFeedbackService socialMediaFeedbackService,
            IViewModelBaseServices baseViewModelServices
            ) : base(baseViewModelServices)
        {
            _memberBlockedActionFactory = memberBlockedActionFactory;
            _logoutService = logoutService;
            _socialMediaFeedbackService = socialMediaFeedbackService;
            NextCommand = HandledByPrismAsync(NextAction);
            BackCommand = HandledByPrismAsync(LogoutAction);
            OnHardwareBackButton = BackCommand;
        }

        private async Task NextAction()
        {
            // Actions that need authentication run while the session is still live, and logout
            // follows only if the action permits it; other actions run after logout and the move
            // to the login page.
            if (_selectedAction.ExecutionRequiresAuthentication)
            {
                await _selectedAction.ExecuteAsync();
                if (_selectedAction.CanLogOutAfterExecution)
                {
                    await LogoutAction();
                }
            }
            else
            {
                await LogoutAction();
                await _selectedAction.ExecuteAsync();
            }
        }

        private async Task LaunchWhatsApp()
        {
            // Logs out and returns to login before the chat opens, so the member does not come
            // back to the blocked page.
            await LogoutAction();
            await _socialMediaFeedbackService.InitiateChatWithQuaveRaViaWhatsAppAsync();
        }

        private async Task LogoutAction()
        {
            await _logoutService.LogoutAsync(true);
            // Navigation waits for logout to finish.
            await NavigateToLoginPage();
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("MemberStatus")
                && parameters.ContainsKey("MemberBlockedReason"))
            {
                var action = _memberBlockedActionFactory.GetAction(
                    (MemberStatus)parameters["MemberStatus"],
                    (SuspendedReason)parameters["MemberBlockedReason"]);

                PageTitle = action.Title;
                MessageText = action.Message;
                ActionText = action.ActionText;
                _selectedAction = action;

                // Lets the action open paths in a modal embedded browser through the base class's
                // navigation request.
                _selectedAction.EmbeddedBrowserNavigation = path => OnNavigateModalRequest(path);

                // Example: a non-web action with the switch and the action flag both true gets the
                // WhatsApp text and command in place of its own.
                if (!_selectedAction.IsWebJourney && IsWhatsappEnabledAndIsAllowed())
                {
                    ActionText = _whatsAppButton;
                    NextCommand = HandledByPrismAsync(LaunchWhatsApp);
                }
            }

            // Runs after the page state is set.
            await base.OnNavigatedToAsync(parameters);
        }

        private bool IsWhatsappEnabledAndIsAllowed() =>
            FeatureSwitchProvider.SocialMedia.WhatsApp.ShowWhenBlocked && _selectedAction.IsWhatsAppAllowed;
    }
}
