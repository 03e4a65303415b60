/*
 * Backs an embedded web browser page. On navigation it reads the "url" parameter, starts a
 * tracking session and asks whether the URL needs authentication. If it does, it fetches a token
 * and wraps the URL in the authentication redirect template; otherwise the URL is loaded as given.
 * The page reports each finished web navigation through OnBrowserNavigated, which updates
 * CurrentUrl, applies the matching add-view rules and clears the loading flag. Every close path
 * (manual, error or back) publishes the tracking session alongside InternalCloseAsync, which
 * restores the Android soft input mode captured in the constructor before leaving the page.
 */
using PlatformConfiguration = Xamarin.Forms.PlatformConfiguration;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.Keyboard;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.AddViewRules;
using QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.Tracking;
using Xamarin.Forms;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Views.Navigation.Browser
{
    [ResourceClass(Category = "BrowserPageText")]
    public class BrowserPageViewModel : ViewModelBase, IBrowserPageViewModel
    {
        private readonly IShareLauncherService _shareLauncherService;
        private readonly IUrlProvider _urlProvider;
        private readonly IAuthTokenProvider _authTokenProvider;
        private readonly ICommonFeatureSwitchService _commonFeatureSwitchService;
        private readonly IBrowserAddViewRule[] _browserAddViewRules;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        /// <summary>
        /// Captured in the constructor before the mode is switched to Resize, so InternalCloseAsync
        /// can put the app back the way it was when the page closes.
        /// </summary>
        private readonly PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust _originalWindowsSoftInputModeAdjust;
        private readonly IAndroidKeyboardHelper _androidKeyboardHelper;
        private readonly IUrlAuthenticationHelper _urlAuthenticationHelper;
        private readonly IEmbeddedBrowserTrackingService _embeddedBrowserTrackingService;
        private readonly IUrlHelper _urlHelper;
        private readonly ICultureService _cultureService;

        /// <summary>
        /// Stays null unless the navigation parameters contain "showClose" as a bool. While it is
        /// null, closing navigates back instead of going to a path.
        /// </summary>
        private string _destinationPathOnBrowserClose;
        private string _authToken;
        private bool _showShare;
        private string _currentUrl;
        private ICommand _socialShare;
        private bool _isLoading;
        private string _initialUrl;
        private string _initialUrlWithoutUtmCodes;
        private bool _showClose;
        private bool _hideBackButtonOnFirstWebpage;
        private string _webSiteAuthTokenUrl;

        /// <summary>
        /// Assigned only when the URL requires authentication, and before GetRequestUrl runs,
        /// because that method reads it as the "token" template variable.
        /// </summary>
        public string AuthToken
        {
            get => _authToken;
            private set
            {
                // Ordinal comparison with an early return, so bindings are notified only on a real
                // change; the other properties follow the same pattern.
                if (string.Equals(_authToken, value, StringComparison.Ordinal))
                    return;

                _authToken = value;
                OnPropertyChanged();
            }
        }
        public bool ShowShare
        {
            get => _showShare;
            set
            {
                if (_showShare == value)
                    return;

                _showShare = value;
                OnPropertyChanged();
            }
        }
        public string CurrentUrl
        {
            get => _currentUrl;
            set
            {
                if (string.Equals(_currentUrl, value, StringComparison.Ordinal))
                    return;

                _currentUrl = value;
                OnPropertyChanged();
            }
        }
        public ICommand SocialShare
        {
            get => _socialShare;
            set
            {
                if (Equals(_socialShare, value))
                    return;

                _socialShare = value;
                OnPropertyChanged();
            }
        }
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                    return;

                _isLoading = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Holds either the raw "url" parameter or the resolved authentication redirect URL. It is
        /// set last in setup, after AuthToken and WebSiteAuthTokenUrl are in place.
        /// </summary>
        public string InitialUrl
        {
            get => _initialUrl;
            set
            {
                if (string.Equals(_initialUrl, value, StringComparison.Ordinal))
                    return;

                _initialUrl = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set from the value that InitialiseSessionAsync returns for the "url" parameter.
        /// </summary>
        public string InitialUrlWithoutUtmCodes
        {
            get => _initialUrlWithoutUtmCodes;
            set
            {
                if (string.Equals(_initialUrlWithoutUtmCodes, value, StringComparison.Ordinal))
                    return;

                _initialUrlWithoutUtmCodes = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Changes only when the navigation parameters carry "showClose", so otherwise it keeps its
        /// default of false.
        /// </summary>
        public bool ShowClose
        {
            get => _showClose;
            set
            {
                if (_showClose == value)
                    return;

                _showClose = value;
                OnPropertyChanged();
            }
        }

        public IBrowserRedirectRule[] BrowserRedirectRules { get; }
        public IBrowserJsEventRedirectRule[] BrowserJsEventRedirectRules { get; }

        /// <summary>
        /// Changes only when the navigation parameters carry "hideBackButtonOnFirstWebpage" as a
        /// bool.
        /// </summary>
        public bool HideBackButtonOnFirstWebpage
        {
            get => _hideBackButtonOnFirstWebpage;
            private set
            {
                if (_hideBackButtonOnFirstWebpage == value)
                    return;

                _hideBackButtonOnFirstWebpage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilt on every completed web navigation, so it holds only the rules that matched the
        /// current URL.
        /// </summary>
        public ObservableCollection<IBrowserAddViewRule> AddViewRules { get; }

        public BrowserPageViewModel(ICultureService cultureService,
                                    IShareLauncherService shareLauncherService,
                                    IUrlProvider urlProvider,
                                    IUrlHelper urlHelper,
                                    IAuthTokenProvider authTokenProvider,
                                    ICommonFeatureSwitchService commonFeatureSwitchService,
                                    IBrowserRedirectRule[] browserRedirectRules,
                                    IBrowserAddViewRule[] browserAddViewRules,
                                    ITrackingAppCenterService trackingAppCenterService,
                                    IViewModelBaseServices baseViewModelServices,
                                    IAndroidKeyboardHelper androidKeyboardHelper,
                                    IUrlAuthenticationHelper urlAuthenticationHelper,
                                    IEmbeddedBrowserTrackingService embeddedBrowserTrackingService,
                                    IBrowserJsEventRedirectRule[] browserJsEventRedirectRules) : base(baseViewModelServices)
        {
            _cultureService = cultureService;
            _shareLauncherService = shareLauncherService;
            _urlProvider = urlProvider;
            _urlHelper = urlHelper;
            _authTokenProvider = authTokenProvider;
            _commonFeatureSwitchService = commonFeatureSwitchService;
            _trackingAppCenterService = trackingAppCenterService;
            _androidKeyboardHelper = androidKeyboardHelper;
            _urlAuthenticationHelper = urlAuthenticationHelper;
            _embeddedBrowserTrackingService = embeddedBrowserTrackingService;
            BrowserRedirectRules = browserRedirectRules;
            BrowserJsEventRedirectRules = browserJsEventRedirectRules;
            _browserAddViewRules = browserAddViewRules;
            AddViewRules = new ObservableCollection<IBrowserAddViewRule>();

            SocialShare = HandledByPrism(OnSocialShareRequest);
            CloseCommand = HandledByPrismAsync(OnCloseAsync);
            // The hardware back button shares CloseCommand, so pressing it publishes the session
            // as a manual close.
            OnHardwareBackButton = CloseCommand;
            // Starts true so the loading state shows until the first OnBrowserNavigated call
            // clears it.
            IsLoading = true;
            // The current mode must be read before the next line overwrites it, or the value
            // restored on close would already be Resize.
            _originalWindowsSoftInputModeAdjust = _androidKeyboardHelper.GetWindowSoftInputModeAdjust(Application.Current);
            _androidKeyboardHelper.SetWindowSoftInputModeAdjust(Application.Current, PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
        }

        public string WebSiteAuthTokenUrl
        {
            get => _webSiteAuthTokenUrl;
            private set
            {
                if (string.Equals(_webSiteAuthTokenUrl, value, StringComparison.Ordinal))
                    return;
               
                _webSiteAuthTokenUrl = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Manual close: the session is published with isClosedManually true and isInterrupted
        /// false, and both tasks are combined through FireAndForgetExtension.WhenAll.
        /// </summary>
        private Task OnCloseAsync()
        {
            return FireAndForgetExtension.WhenAll(FireAndForgetStatusHelper,
                                                  _embeddedBrowserTrackingService.PublishSessionAsync(CurrentUrl, isClosedManually: true, isInterrupted: false),
                                                  InternalCloseAsync());
        }

        /// <summary>
        /// Error close, used by the URL lookup helpers before they rethrow. The session is
        /// published as not closed manually and interrupted.
        /// </summary>
        private Task CloseOnErrorAsync()
        {
            return FireAndForgetExtension.WhenAll(FireAndForgetStatusHelper,
                                                  _embeddedBrowserTrackingService.PublishSessionAsync(CurrentUrl, false, true),
                                                  InternalCloseAsync());
        }

        /// <summary>
        /// The soft input mode is restored first, then the page goes either back or to the
        /// configured destination path. The close commands pass no parameters.
        /// </summary>
        private async Task InternalCloseAsync(NavigationParameters parameters = null)
        {
            _androidKeyboardHelper.SetWindowSoftInputModeAdjust(Application.Current, _originalWindowsSoftInputModeAdjust);

            if (_destinationPathOnBrowserClose == null)
            {
                await OnNavigateBackRequest(parameters);
            }
            else
            {
                await OnNavigateRequest(_destinationPathOnBrowserClose, parameters);
            }
        }

        private void OnSocialShareRequest()
        {
            // Shares the page currently shown, not the initial URL, with an empty first argument.
            _shareLauncherService.LaunchShare("", CurrentUrl);
        }

        public Task NavigateToExternalBrowserAsync(string url)
        {
            return OnNavigateExternalRequestAsync(url);
        }

        public Task NavigateAsync(string path)
        {
            return OnNavigateRequest(path, null);
        }

        /// <summary>
        /// The session is published with both flags false. The "as" cast turns any parameters
        /// object that is not a NavigationParameters into null.
        /// </summary>
        public Task NavigateBackAsync(INavigationParameters parameters)
        {
            return FireAndForgetExtension.WhenAll(FireAndForgetStatusHelper,
                                                  _embeddedBrowserTrackingService.PublishSessionAsync(CurrentUrl, false, false),
                                                  InternalCloseAsync(parameters as NavigationParameters));
        }

        /// <summary>
        /// The steps run in order: tracking, session start, authentication check, optional debug
        /// alert, close settings, authentication base URL, token and initial URL, then share
        /// visibility.
        /// </summary>
        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            IsLoading = true;

            string urlParam = (string)parameters["url"];

            // A null or empty URL ends setup here. No session starts, IsLoading stays true and
            // InitialUrl is never set.
            if (string.IsNullOrEmpty(urlParam)) 
                return;

            _trackingAppCenterService.TrackBrowserUrl(urlParam, parameters);

            InitialUrlWithoutUtmCodes = await _embeddedBrowserTrackingService.InitialiseSessionAsync(urlParam);

            if (parameters.TryGetValue("hideBackButtonOnFirstWebpage", out bool hideBackButtonOnFirstWebpage))
            {
                HideBackButtonOnFirstWebpage = hideBackButtonOnFirstWebpage;
            }

            // If the URL provider throws UrlMissingException here or in the later helpers, the
            // page is closed as an error and the exception propagates out of this method.
            bool urlRequiresAuthentication = await UrlRequiresAuthentication(urlParam);
            
            // The alert is awaited, so setup pauses until the dialog is dismissed.
            if (_commonFeatureSwitchService.ShowEmbeddedBrowserUrl)
            {
                await PopupDialogService.AlertAsync("Browser Url", 
                                                    $"Auto login: {urlRequiresAuthentication}{Environment.NewLine}Original URL: {urlParam}",
                                                    null,
                                                    DialogIcons.Tick);
            }

            if (parameters.TryGetValue("showClose", out bool showClose))
            {
                ShowClose = showClose;
                // The destination is read only when "showClose" is present. Without it, the field
                // keeps whatever value it already had.
                parameters.TryGetValue("destinationPathOnBrowserClose", out _destinationPathOnBrowserClose);
            }

            // Resolved whether or not the URL needs authentication.
            WebSiteAuthTokenUrl = await GetAuthUrl();

            if (urlRequiresAuthentication)
            {
                // The token must be fetched before GetRequestUrl, which reads AuthToken when
                // filling the template.
                AuthToken = await _authTokenProvider.GetAuthTokenAsync();
                InitialUrl = await GetRequestUrl(urlParam);
            }
            else
            {
                InitialUrl = urlParam;
            }

            // A null "showShare" value makes the cast give null, so the share option defaults to
            // true.
            ShowShare = (bool?)parameters["showShare"] ?? true;
        }

        /// <summary>
        /// The method is async only so the error close can be awaited before the exception is
        /// rethrown.
        /// </summary>
        private async Task<string> GetAuthUrl()
        {
            try
            {
                return _urlProvider.AuthBaseUrl;
            }
            catch (UrlMissingException)
            {
                await CloseOnErrorAsync();
                throw;
            }
        }

        /// <summary>
        /// Fills the AuthRedirectUrl template with the token, the destination URL as "redirect" and
        /// the current culture name (for example "en-GB") as "ui_locales".
        /// </summary>
        private async Task<string> GetRequestUrl(string url)
        {
            try
            {
                string encodedUrl = _urlHelper.ResolveUrlTemplateVariables(_urlProvider.AuthRedirectUrl,
                                                                           new UrlTemplateVariables
                                                                           {
                                                                               { "token", AuthToken },
                                                                               { "redirect", url },
                                                                               { "ui_locales", _cultureService.CurrentCulture.Name }
                                                                           });
                return encodedUrl;
            }
            catch (UrlMissingException)
            {
                await CloseOnErrorAsync();
                throw;
            }
        }

        /// <summary>
        /// Delegates the decision to the authentication helper, using the same close-then-rethrow
        /// handling as the other URL lookups.
        /// </summary>
        private async Task<bool> UrlRequiresAuthentication(string url)
        {
            try
            {
                return await _urlAuthenticationHelper.IsAuthenticationRequiredAsync(url);
            }
            catch (UrlMissingException)
            {
                await CloseOnErrorAsync();
                throw;
            }
        }

        /// <summary>
        /// Called by the page after each web navigation completes. CurrentUrl is updated before the
        /// rules run, and loading is cleared only after they have run.
        /// </summary>
        public void OnBrowserNavigated(WebNavigatedEventArgs e, Func<string, Task<string>> executeJavascript)
        {
            CurrentUrl = e.Url;
            CheckBrowserAddViewRules(e.Url, executeJavascript);
            IsLoading = false;
        }

        private void CheckBrowserAddViewRules(string url, Func<string, Task<string>> executeJavascript)
        {
            // Cleared first so rules matched by the previous page do not linger. Each matching
            // rule is then processed with the page's JavaScript executor and added, in the order
            // of the injected array.
            AddViewRules.Clear();
            foreach (IBrowserAddViewRule rule in _browserAddViewRules.Where(rule => rule.IsMatch(url)))
            {
                rule.Process(executeJavascript);
                AddViewRules.Add(rule);
            }
        }
    }
}
