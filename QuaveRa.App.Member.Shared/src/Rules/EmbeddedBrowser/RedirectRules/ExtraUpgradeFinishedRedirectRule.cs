/*
 * Matches a URL that is both on a members/profile path and has the updated query parameter equal
 * to 5. On a match, the rule navigates back and then refreshes the member account-detail caches. A
 * feature switch decides whether the back navigation also carries an instruction to open
 * ThankYouPlusUpgradePage modally.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class ExtraUpgradeFinishedRedirectRule : IBrowserRedirectRule
    {
        private readonly IUrlHelper _urlHelper;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly ICachesResetService _cachesResetService;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        public bool BrowserGoBackAfterRuleExecution => false;

        public ExtraUpgradeFinishedRedirectRule(
            IUrlHelper urlHelper,
            IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            ICachesResetService cachesResetService,
            IFeatureSwitchProvider featureSwitchProvider)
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
            // Starts empty, so with the feature switch off the back navigation carries no
            // auto-navigate instruction.
            NavigationParameters navigateBackParams = new NavigationParameters();
            if (_featureSwitchProvider.Membership.Upgrade.ShowThankYouPageOnCompletion)
            {
                AutoNavigateArgs autoNavigateArgs = new AutoNavigateArgs
                {
                    NavigateModal = true,
                    Path = "ThankYouPlusUpgradePage"
                };

                // The request is passed under the autoNavigate key and asks for a modal
                // navigation.
                navigateBackParams.Add("autoNavigate", autoNavigateArgs);
            }
            
            // The cache reset starts only after the back navigation has completed. Its true
            // argument asks the reset service to publish its member-account-details reset event.
            await viewModel.NavigateBackAsync(navigateBackParams);
            await _cachesResetService.ResetMemberAccountDetailsCachesAsync(true);
        }

        public bool IsMatch(string originalUrl, string currentUrl)
        {
            try
            {
                // Both conditions must hold. For example, updated=3 on the same path matches
                // HomeGymChangedRedirectRule instead.
                var urlPathMissedEnding = _urlHelper.UrlPathEndsWith(currentUrl, "members/profile");
                var urlContainsExpectedQuery = _urlHelper.UrlQueryContainsParameter(currentUrl, "updated", "5", true);
                return urlPathMissedEnding && urlContainsExpectedQuery;
            }
            catch (Exception ex)
            {
                // Any exception is reported as handled and read as no match. Unlike the base
                // class, this rule does not treat UrlMissingException separately.
                _errorLoggingService.ReportError(ex, new Dictionary<string, string>
                    {{_errorTagKeyProvider.Handled, _errorTagValueProvider.True}});
                return false;
            }
        }
    }
}
