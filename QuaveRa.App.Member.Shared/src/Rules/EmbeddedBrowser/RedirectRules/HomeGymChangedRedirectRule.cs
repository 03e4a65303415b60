/*
 * Matches a URL that is on a members/profile path and has the updated query parameter equal to 3.
 * On a match, the rule navigates back with an instruction to open GymMembershipPage, then
 * refreshes the member account-detail caches. Unlike the upgrade rule, this follow-up navigation
 * is unconditional and not modal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.Views;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class HomeGymChangedRedirectRule : IBrowserRedirectRule
    {
        private readonly IUrlHelper _urlHelper;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly ICachesResetService _cachesResetService;

        public bool BrowserGoBackAfterRuleExecution => false;

        public HomeGymChangedRedirectRule(
            IUrlHelper urlHelper,
            IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            ICachesResetService cachesResetService)
        {
            _urlHelper = urlHelper;
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _cachesResetService = cachesResetService;
        }

        public async Task ExecuteAsync(IBrowserPageViewModel viewModel, string url)
        { 
            // The follow-up page receives memberHomeGymChanged as the string "true", not as a
            // boolean.
            AutoNavigateArgs autoNavigateArgs = new AutoNavigateArgs
            {
                NavigateModal = false,
                Path = "GymMembershipPage",
                NavParameters = new NavigationParameters()
                {
                    {"memberHomeGymChanged", "true" }
                }
            };

            // The autoNavigate key wraps the whole follow-up request, so a single
            // NavigateBackAsync call carries it.
            NavigationParameters navigateBackParams = new NavigationParameters()
            {
                {"autoNavigate", autoNavigateArgs }
            };

            // The caches are reset only after the back navigation has finished. The true argument
            // asks the reset service to publish its reset event.
            await viewModel.NavigateBackAsync(navigateBackParams);
            await _cachesResetService.ResetMemberAccountDetailsCachesAsync(true);
        }

        public bool IsMatch(string originalUrl, string currentUrl)
        {
            try
            {
                // The path and the query must both match. For example, updated=5 on the same path
                // matches ExtraUpgradeFinishedRedirectRule instead.
                var urlPathMissedEnding = _urlHelper.UrlPathEndsWith(currentUrl, "members/profile");
                var urlContainsExpectedQuery = _urlHelper.UrlQueryContainsParameter(currentUrl, "updated", "3", true);
                return urlPathMissedEnding && urlContainsExpectedQuery;
            }
            catch (Exception ex)
            {
                // Errors are reported as handled and treated as no match.
                _errorLoggingService.ReportError(ex, new Dictionary<string, string>
                    {{_errorTagKeyProvider.Handled, _errorTagValueProvider.True}});
                return false;
            }
        }
    }
}
