/*
 * Signs a former member in through the shared login base class and, in its successful-login
 * override, asks the restart membership service for a URL. A non-empty URL opens as a modal
 * navigation that carries a campaign tag. A null or empty one sends the member to InitialLoadPage
 * as a new root, as MemberLoginPageViewModel does after sign-in.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Services.Membership;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login
{
    /// <summary>
    /// "Time to come back": a former member signs in, then the restart journey from the
    /// membership options opens. A member with no restart option is simply taken into the app.
    /// </summary>
    public class RestartMembershipLoginPageViewModel : LoginPageViewModelBase
    {
        private readonly IRestartMembershipService _restartMembershipService;

        public RestartMembershipLoginPageViewModel(
            IRestartMembershipService restartMembershipService,
            ITokenValidationService tokenValidationService,
            IUrlProvider urlProvider,
            IUrlHelper urlHelper,
            ILoginService loginService,
            IViewModelBaseServices baseViewModelServices)
            : base(tokenValidationService, urlProvider, urlHelper, loginService, baseViewModelServices)
        {
            _restartMembershipService = restartMembershipService;
        }

        protected override async Task OnSuccessfulLoginAsync()
        {
            var restartUrl = await _restartMembershipService.GetRestartMembershipUrlAsync();

            // Null and empty are treated alike. The return stops the modal from also opening after
            // the root change.
            if (string.IsNullOrEmpty(restartUrl))
            {
                await OnNavigateRootRequest("InitialLoadPage", null);
                return;
            }

            // The service's URL is itself the navigation target; its campaign value differs from
            // the join tile's.
            await OnNavigateModalRequest(restartUrl, new NavigationParameters
            {
                { "utmCampaign", "welcomepage_rejoin_cta" }
            });
        }
    }
}
