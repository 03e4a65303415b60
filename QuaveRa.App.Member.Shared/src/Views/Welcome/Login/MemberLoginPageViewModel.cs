using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Login;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login
{
    /// <summary>
    /// Member sign-in. After a successful sign-in (or with a valid token already stored) the app
    /// starts again from the initial load page, which loads the member and opens the dashboard.
    /// </summary>
    public class MemberLoginPageViewModel : LoginPageViewModelBase
    {
        public MemberLoginPageViewModel(
            ITokenValidationService tokenValidationService,
            IUrlProvider urlProvider,
            IUrlHelper urlHelper,
            ILoginService loginService,
            IViewModelBaseServices baseViewModelServices)
            : base(tokenValidationService, urlProvider, urlHelper, loginService, baseViewModelServices)
        {
        }

        protected override Task OnSuccessfulLoginAsync() => OnNavigateRootRequest("InitialLoadPage", null);
    }
}
