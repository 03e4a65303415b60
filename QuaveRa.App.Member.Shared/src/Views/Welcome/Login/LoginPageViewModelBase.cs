/*
 * Base view model for a login screen. The constructor resolves translated text for itself and for
 * a login-service text bundle, builds the commands and adds not-empty rules to the email and
 * passcode fields. ValidateAll sets IsValidated, which together with IsLoggingIn decides whether
 * LoginCommand can run. A successful login hands control to the subclass through
 * OnSuccessfulLoginAsync. Initialisation reads an optional email and close path from the
 * navigation parameters, and goes straight to OnSuccessfulLoginAsync when a valid auth token
 * already exists.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Text;
using QuaveRa.App.Member.Shared.Validation;
using QuaveRa.App.Member.Shared.Validation.Rules;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login
{
    public abstract class LoginPageViewModelBase : ViewModelBase
    {
        private readonly ITokenValidationService _tokenValidationService;
        private readonly ILoginService _loginService;
        private readonly ILoginServiceText _loginServiceText;
        private readonly IUrlProvider _urlProvider;
        private readonly IUrlHelper _urlHelper;
        private string _closeButtonPath;
        private ICommand forgottenPasscodeCommand;
        private bool isValidated;
        private bool isLoggingIn;

        protected LoginPageViewModelBase(
            ITokenValidationService tokenValidationService, IUrlProvider urlProvider, IUrlHelper urlHelper, ILoginService loginService,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _tokenValidationService = tokenValidationService;
            _loginService = loginService;
            _urlProvider = urlProvider;
            _urlHelper = urlHelper;
            // The nested AuthenticationServiceText has to exist before the second resolve below
            // can fill it. The whole bundle is passed to the login service on every login attempt.
            _loginServiceText = new LoginServiceText { AuthenticationServiceText = new AuthenticationServiceText() };
            TranslationService.ResolveProperties(_loginServiceText, "LoginPageText", null);
            TranslationService.ResolveProperties(_loginServiceText.AuthenticationServiceText, "LoginPageText", null);
            // Resolving into this fills the protected ResourceString fields, so it must run before
            // AddValidations at the end of the constructor; otherwise the rules would copy null
            // messages.
            TranslationService.ResolveProperties(this, "LoginPageText", null);

            // ObservesProperty re-raises CanExecuteChanged whenever either property changes, so
            // the login button turns on after validation passes and turns off while a login is in
            // flight.
            LoginCommand = HandledByPrismAsync(LoginRequestAsync, () => IsValidated && !IsLoggingIn)
                          .ObservesProperty(() => IsLoggingIn).ObservesProperty(() => IsValidated);
            // Close is blocked during a login, and the hardware back button reuses this same
            // command, so back is blocked as well.
            CloseCommand = HandledByPrismAsync(OnCloseAsync, () => !IsLoggingIn);
            ForgottenPasscodeCommand = HandledByPrismAsync(ForgottenPasscodeAsync);
            ValidateAll = HandledByPrism(ValidateAllRequest);
            EmailAddress = new ValidatableObject<string>();
            Passcode = new ValidatableObject<string>();
            OnHardwareBackButton = CloseCommand;
            AddValidations();
        }

        /// <summary>
        /// Closing tries three targets in order: a close path passed in the navigation parameters,
        /// reached as a new root; otherwise a normal back navigation; and only if that back
        /// navigation reports failure, the welcome page.
        /// </summary>
        private async Task OnCloseAsync()
        {
            if (!string.IsNullOrEmpty(_closeButtonPath))
            {
                await OnNavigateRootRequest(_closeButtonPath);
                return;
            }

            var result = await OnNavigateBackRequest();
            if (!result.Success)
            {
                await OnNavigateToWelcomePageRequest();
            }
        }

        protected abstract Task OnSuccessfulLoginAsync();

        public DelegateCommand LoginCommand { get; }

        public ICommand ForgottenPasscodeCommand
        {
            get => forgottenPasscodeCommand;
            set
            {
                if (Equals(forgottenPasscodeCommand, value)) return;
                forgottenPasscodeCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand ValidateAll { get; }

        public ValidatableObject<string> EmailAddress { get; }

        public ValidatableObject<string> Passcode { get; }

        /// <summary>
        /// Re-read from the feature switch on every get. The same switch chooses the passcode
        /// validation message in AddValidations.
        /// </summary>
        public PasscodeType PasscodeType =>
            FeatureSwitchProvider.Login.EnablePassword ? PasscodeType.Password : PasscodeType.Pin;

        public bool IsValidated
        {
            get => isValidated;
            private set
            {
                if (isValidated == value) return;
                isValidated = value;
                OnPropertyChanged(nameof(IsValidated));
            }
        }

        public bool IsLoggingIn
        {
            get => isLoggingIn;
            set
            {
                if (isLoggingIn == value) return;
                isLoggingIn = value;
                OnPropertyChanged(nameof(IsLoggingIn));
            }
        }

        /// <summary>
        /// IsLoggingIn is set first so both the login and close commands disable. The finally block
        /// clears it even when the service call or OnSuccessfulLoginAsync throws.
        /// </summary>
        private async Task LoginRequestAsync()
        {
            try
            {
                IsLoggingIn = true;
                // Removes every "ViewModel" in the runtime class name; a subclass named
                // "MemberLoginPageViewModel" would give "MemberLoginPage".
                var origin = GetType().Name.Replace("ViewModel", string.Empty);
                PerformanceTracker.RecordPageNavigationStart(origin, new List<string> { "HomeTabPage" });
                var loggedIn = await _loginService.LoginRequestAsync(EmailAddress.Value, Passcode.Value, _loginServiceText);

                if (loggedIn)
                {
                    await OnSuccessfulLoginAsync();
                }
                else
                {
                    // A failed login aborts the timing that was started toward HomeTabPage, so the
                    // measurement does not stay open.
                    PerformanceTracker.AbortPageNavigation(origin);
                }
            }
            finally
            {
                IsLoggingIn = false;
            }
        }

        private Task OnJoinAsync()
        {
            return OnNavigateExternalRequestAsync(_urlProvider.MemberJoinUrl);
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // When an email is passed in the navigation parameters it pre-fills the field;
            // validation does not run here.
            if (parameters.TryGetValue("emailAddress", out string emailAddress))
            {
                EmailAddress.Value = emailAddress;
            }

            if (parameters.TryGetValue("closeButtonPath", out string path))
            {
                _closeButtonPath = path;
            }

            // The token check runs after the parameters are stored, so a close path is already in
            // place even when the page is skipped.
            var hasValidAuthToken = await _tokenValidationService.HasValidAuthTokenAsync();

            if (hasValidAuthToken)
            {
                // Immediately skip the login page if an auth token is already present.
                await OnSuccessfulLoginAsync();
            }
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // The error dialog appears only when the flag is present and true; a missing or false
            // value shows nothing.
            if (parameters.TryGetValue("IsApiInMaintenanceMode", out bool isApiInMaintenanceMode)
                && isApiInMaintenanceMode)
            {
                await PopupDialogService.ErrorAsync(_loginServiceText.AuthenticationServiceText.MaintenanceModeMessage, _loginServiceText.DialogTitle);
            }
        }

        private async Task ForgottenPasscodeAsync()
        {
            // The current UI culture name, for example "en-GB", becomes the ui_locales variable
            // that the URL helper substitutes into the forgotten-PIN template.
            var templateVariables = new UrlTemplateVariables
            {
                { "ui_locales",
                  CultureInfo.CurrentUICulture.Name }
            };

            string forgottenPinUrl = _urlHelper.ResolveUrlTemplateVariables(_urlProvider.ForgottenPinUrl, templateVariables);
            await OnNavigateExternalRequestAsync(forgottenPinUrl);
        }

        private void ValidateAllRequest()
        {
            var emailValidated = EmailAddress.Validate();
            var passcodeValidated = Passcode.Validate();
            // The non-short-circuit & runs both Validate calls, so each field shows its own
            // message even when the email fails.
            IsValidated = emailValidated & passcodeValidated;
        }

        private void AddValidations()
        {
            EmailAddress.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _emailValidationErrorMessage
            });

            // The message is picked once, at construction, so a later change to the feature switch
            // does not change it, even though PasscodeType would change.
            Passcode.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = FeatureSwitchProvider.Login.EnablePassword ? _passwordValidationErrorMessage
                    : _pinValidationErrorMessage
            });
        }

        /// <summary>
        /// Filled by the resource resolve in the constructor; null until then. Protected, as the
        /// resolve reads the fields of the subclass's type, which leaves out a base's private ones.
        /// </summary>
        [ResourceString(Category = "LoginPageText")]
        protected readonly string _emailValidationErrorMessage = null;
        [ResourceString(Category = "LoginPageText")]
        protected readonly string _passwordValidationErrorMessage = null;
        [ResourceString(Category = "LoginPageText")]
        protected readonly string _pinValidationErrorMessage = null;
    }
}
