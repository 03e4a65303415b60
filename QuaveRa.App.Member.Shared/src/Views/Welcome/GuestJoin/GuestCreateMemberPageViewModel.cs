/*
 * Drives the last step of a guest sign-up: the user picks a home gym from those near the postcode
 * held in the shared guest-join data provider, and may opt out of marketing. On navigation it
 * loads the gym list for that postcode first, then restores any earlier choices from the
 * provider's guest record. Joining validates the gym field, writes the choices back into that same
 * record and sends it to the guest client. On success it logs in with the returned PIN and
 * requests root navigation to the initial load page. Server-reported field errors are mapped back
 * onto the local validated values by field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Guest;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Text;
using QuaveRa.App.Member.Shared.Validation;
using QuaveRa.App.Member.Shared.Validation.Rules;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin
{
    [ResourceClass(Category = nameof(GuestCreateMemberPageText))]
    public class GuestCreateMemberPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Custom event sent to the tracking service only after the post-sign-up login succeeds.
        /// </summary>
        private const string TrackingIdJoinCompleted = "GuestJoin - Completed";

        private readonly IGuestJoinDataProvider _guestJoinDataProvider;
        private readonly ILoginService _loginService;
        private readonly IGuestClient _guestClient;
        private readonly ILoginServiceText _loginServiceText;

        private IList<GymDistance> _availableGyms;
        private bool _isProcessing;
        /// <summary>
        /// Set just before root navigation after a successful join and cleared on navigating away;
        /// with IsProcessing it disables JoinCommand so a second join cannot start meanwhile.
        /// </summary>
        private bool _isNavigatingToInitialLoadPage;
        private string _pageTitle;

        public ICommand JoinCommand { get; private set; }

        [ResourceString]
        private readonly string _errorInField;

        public ValidatableObject<GymDistance> HomeGym { get; } = new ValidatableObject<GymDistance>();
        public ValidatableObject<bool> MarketingOptOut { get; } = new ValidatableObject<bool>();

        /// <summary>
        /// Keyed by the field names that UpdateValidationErrors receives, so server errors can be
        /// routed to the matching validated value.
        /// </summary>
        private Dictionary<string, IValidity> _validationObjects;

        public IList<GymDistance> AvailableGyms
        {
            get => _availableGyms;
            set => SetProperty(ref _availableGyms, value);
        }

        public bool IsProcessing
        {
            get => _isProcessing;
            set => SetProperty(ref _isProcessing, value);
        }

        public bool IsNavigatingToInitialLoadPage
        {
            get => _isNavigatingToInitialLoadPage;
            set => SetProperty(ref _isNavigatingToInitialLoadPage, value);
        }

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }

        public GuestCreateMemberPageViewModel(
            IGuestJoinDataProvider guestJoinDataProvider,
            ILoginService loginService,
            IViewModelBaseServices baseViewModelServices,
            IGuestClient guestClient) : base(baseViewModelServices)
        {
            _guestJoinDataProvider = guestJoinDataProvider;
            _loginService = loginService;

            // Texts are resolved from the login page's resource category, so the login service
            // reports with the same messages it uses there.
            _loginServiceText = new LoginServiceText { AuthenticationServiceText = new AuthenticationServiceText() };
            TranslationService.ResolveProperties(_loginServiceText, nameof(LoginPageText));
            TranslationService.ResolveProperties(_loginServiceText.AuthenticationServiceText, nameof(LoginPageText));

            // The can-execute check is re-evaluated whenever either observed property changes.
            JoinCommand = HandledByPrismAsync(OnJoinAsync, () => !IsProcessing && !IsNavigatingToInitialLoadPage)
                .ObservesProperty(() => IsProcessing)
                .ObservesProperty(() => IsNavigatingToInitialLoadPage);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;

            InitialiseValidations();

            _guestClient = guestClient;
        }

        protected async Task OnJoinAsync()
        {
            if (!Validate())
            {
                return;
            }
            // Reset in finally so a thrown client, login or validation exception still re-enables
            // JoinCommand.
            IsProcessing = true;
            try
            {
                await CreateMember();
            }
            finally
            {
                IsProcessing = false;
            }
        }

        public override async Task OnNavigatedToAsync(Prism.Navigation.INavigationParameters parameters)
        {
            // Gyms must load before PreLoadGuestData, which looks the saved gym id up in
            // AvailableGyms.
            await GetAvailableGyms();

            PreLoadGuestData();
        }

        public override async Task OnNavigatedFromAsync(Prism.Navigation.INavigationParameters parameters)
        {
            await base.OnNavigatedFromAsync(parameters);
            // Cleared so JoinCommand is usable again if the user returns to this page.
            IsNavigatingToInitialLoadPage = false;
        }

        private async Task CreateMember()
        {
            var guestData = GetGuestData();
            var result = await _guestClient.CreateGuestDataAsync(guestData);

            // Three outcomes: no errors and a new guest leads to login; Exists goes to the
            // email-in-use page even when errors are also present; otherwise errors are shown on
            // the fields. A failed login leaves the user on this page with nothing else done.
            if (result.ValidationErrors.Count <= 0 && !result.Exists)
            {
                guestData.Pin = result.GuestPin;
                if (await _loginService.LoginRequestAsync(guestData.EmailAddress, guestData.Pin, _loginServiceText))
                {
                    TrackingAppCenterService.TrackCustomEvent(TrackingIdJoinCompleted);
                    IsNavigatingToInitialLoadPage = true;
                    await OnNavigateRootRequest("InitialLoadPage", null);
                }
            }
            else
            {
                if (result.Exists)
                {
                    await OnNavigateRequest("GuestEmailInUsePage", null);
                }
                else
                {
                    UpdateValidationErrors(result.ValidationErrors);
                }
            }
        }

        private bool Validate()
        {
            // Every object is validated before checking so each shows its own message; All alone
            // would stop at the first invalid one.
            _validationObjects.Values.ForEach(v => v.Validate());
            return _validationObjects.Values.All(v => v.IsValid);
        }

        private void InitialiseValidations()
        {
            HomeGym.Validations.AddRange(new List<IValidationRule<GymDistance>>
            {
                new IsNotNullOrEmptyRule<GymDistance>
                {
                    ValidationMessage = _errorInField,
                },
            });

            _validationObjects = new Dictionary<string, IValidity>
            {
                { "PrimaryGym", HomeGym },
            };
        }
        private void UpdateValidationErrors(IList<ValidationError> errors)
        {
            foreach (var error in errors)
            {
                // A field name with no local counterpart throws, and the exception leaves
                // OnJoinAsync after IsProcessing is reset.
                if (_validationObjects.TryGetValue(error.FieldName, out var validationObject))
                {
                    validationObject.Invalidate(_errorInField);
                }
                else
                {
                    throw new System.ComponentModel.DataAnnotations.ValidationException($"{error.FieldName} is not valid");
                }
            }
        }

        private void PreLoadGuestData()
        {
            var guest = _guestJoinDataProvider.GuestData;

            if (guest != null)
            {
                // If the saved gym id is not in the loaded list, HomeGym becomes null and the
                // required rule fails on join.
                HomeGym.Value = AvailableGyms.FirstOrDefault(g => g.Gym.Id == guest.PrimaryGym);
                // The lifted ! inverts a nullable bool: true gives false, false gives true, and
                // null stays null and falls back to false, meaning no opt-out.
                MarketingOptOut.Value = !guest.IsHappyToReceiveMarketingMessages ?? false;
            }
        }

        private Guest GetGuestData()
        {
            // HomeGym.Value is non-null here because OnJoinAsync only reaches this after Validate
            // passes the not-null rule; the provider's shared record is updated in place and
            // returned.
            _guestJoinDataProvider.GuestData.PrimaryGym = HomeGym.Value.Gym.Id;
            _guestJoinDataProvider.GuestData.IsHappyToReceiveMarketingMessages = !MarketingOptOut.Value;
            return _guestJoinDataProvider.GuestData;
        }

        private async Task GetAvailableGyms()
        {
            var postCode = _guestJoinDataProvider.GuestData.Postcode;

            AvailableGyms = await _guestClient.GetGymsByDistanceFromPostcodeAsync(postCode);
        }
    }
}
