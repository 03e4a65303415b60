/*
 * Lets a guest continue either by logging in with the email address held in the shared guest-join
 * data or by opening an external forgotten-PIN page. The email is read from the guest-join data
 * provider each time the page is navigated to, and the login command forwards it to the member
 * login page. The forgotten-PIN command fills the URL template with the current culture name
 * before leaving the app. The back button and the hardware back button share one command.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Providers.Urls;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin
{
    [ResourceClass(Category = "GuestEmailInUsePageText")]
    public class GuestEmailInUsePageViewModel : ViewModelBase
    {
        #region Fields

        private readonly IUrlProvider _urlProvider;
        private readonly IUrlHelper _urlHelper;
        private readonly ICultureService _cultureService;
        private readonly IGuestJoinDataProvider _guestJoinDataProvider;

        #endregion

        #region Properties

        public ICommand LogInCommand { get; private set; }
        public ICommand ForgottenPinCommand { get; private set; }
        public string EmailAddress { get; private set; }

        [ResourceString(Key = "PageTitle")]
        public override string PageTitle { get; set; }

        #endregion

        #region Constructor

        public GuestEmailInUsePageViewModel(
            IUrlProvider urlProvider,
            IUrlHelper urlHelper,
            ICultureService cultureService,
            IGuestJoinDataProvider guestJoinDataProvider,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _urlProvider = urlProvider;
            _urlHelper = urlHelper;
            _cultureService = cultureService;
            _guestJoinDataProvider = guestJoinDataProvider;

            LogInCommand = HandledByPrismAsync(OnLoginAsync);
            ForgottenPinCommand = HandledByPrismAsync(OnForgottenPinAsync);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button reuses the same command, so both take the same
            // DefaultBackAsync path.
            OnHardwareBackButton = BackCommand;
        }

        #endregion

        #region Base Overrides

        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // The email is read at navigation time rather than in the constructor, so it reflects
            // the current guest data. Before the first navigation it is null, which is the value
            // LogInCommand would pass.
            EmailAddress = _guestJoinDataProvider.GuestData.EmailAddress;
            return base.OnNavigatedToAsync(parameters);
        }

        #endregion

        #region Command Handlers

        private Task OnLoginAsync()
        {
            // The close-button path is the navigation stack ending at this page.
            NavigationParameters parameters = new NavigationParameters
            {
                {"closeButtonPath", "PgNavigationPage/LoginOrGuestPage/GuestPersonalDetailsPage/GuestEmailInUsePage"},
                {"emailAddress", EmailAddress}
            };

            return OnNavigateRootRequest("MemberLoginPage", parameters);
        }

        private Task OnForgottenPinAsync()
        {
            // ui_locales receives the culture name, for example "en-GB", in place of its template
            // variable.
            string url = _urlHelper.ResolveUrlTemplateVariables(_urlProvider.ForgottenPinUrl, new UrlTemplateVariables { { "ui_locales", _cultureService.CurrentCulture.Name } });
            return OnNavigateExternalRequestAsync(url);
        }

        #endregion
    }
}
