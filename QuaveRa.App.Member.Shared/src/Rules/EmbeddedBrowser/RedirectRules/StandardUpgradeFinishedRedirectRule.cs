/*
 * Ends an upgrade journey in the embedded browser. When the current URL's path ends with the
 * profile page and its query has updated set to 4, ExecuteAsync navigates back and then resets the
 * member account caches. If the feature switch is on, it also hands over a thank-you page to open
 * next. IsMatch relies on the URL helper and turns any exception into a reported, handled error
 * and a non-match.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Views;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class StandardUpgradeFinishedRedirectRule : IBrowserRedirectRule
    {
        private readonly IUrlHelper _urlHelper;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly ICachesResetService _cachesResetService;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        public bool BrowserGoBackAfterRuleExecution => false;

        public StandardUpgradeFinishedRedirectRule(IUrlHelper urlHelper, IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider, IErrorTagValueProvider errorTagValueProvider,
            ICachesResetService cachesResetService, IFeatureSwitchProvider featureSwitchProvider)
        {
            _urlHelper = urlHelper;
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _cachesResetService = cachesResetService;
            _featureSwitchProvider = featureSwitchProvider;
        }

        public async Task ExecuteAsync(IBrowserPageViewModel viewModel, string url)
        {
            // With the thank-you switch off, the parameters stay empty and the back navigation is
            // plain. With it on, an auto-navigate entry to ThankYouUpgradePage is added with
            // NavigateModal false.
            var navigateBackParams = new NavigationParameters();
            if (_featureSwitchProvider.Membership.Upgrade.ShowThankYouPageOnCompletion)
            {
                var autoNavigateArgs = new AutoNavigateArgs { NavigateModal = false, Path = "ThankYouUpgradePage" };
                navigateBackParams.Add("autoNavigate", autoNavigateArgs);
            }

            await viewModel.NavigateBackAsync(navigateBackParams);

            // The reset follows navigation, so it runs only after NavigateBackAsync completes
            // without throwing.
            await _cachesResetService.ResetMemberAccountDetailsCachesAsync(true);
        }

        public bool IsMatch(string originalUrl, string currentUrl)
        {
            try
            {
                var pageMatches = _urlHelper.UrlPathEndsWith(currentUrl, "members/profile");
                // The original URL is not consulted. An updated value of 4 is checked here, while
                // 20 on the same path is left to the direct-debit rule.
                var parameterMatches = _urlHelper.UrlQueryContainsParameter(currentUrl, "updated", "4");

                return pageMatches && parameterMatches;
            }
            catch (Exception ex)
            {
                // Reporting with the handled tag and returning false keeps a malformed URL from
                // stopping rule evaluation.
                _errorLoggingService.ReportError(ex, new()
                {
                    { _errorTagKeyProvider.Handled, _errorTagValueProvider.True }
                });

                return false;
            }
        }
    }
}
