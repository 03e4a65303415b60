/*
 * IsMatch checks only the current URL, through the URL helper, and reports and swallows any
 * exception as a non-match. ExecuteAsync navigates back with no parameters and then resets the
 * member account caches.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    /// <summary>
    /// This rule is to allow the closure of EBA on the specific confirmation to say the update has been made to the Direct Debit
    /// </summary>
    public class RestartDirectDebitRedirectRule : IBrowserRedirectRule
    {
        private readonly IUrlHelper _urlHelper;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly ICachesResetService _cachesResetService;

        public bool BrowserGoBackAfterRuleExecution => false;

        public RestartDirectDebitRedirectRule(IUrlHelper urlHelper, IErrorLoggingService errorLoggingService, IErrorTagKeyProvider errorTagKeyProvider, IErrorTagValueProvider errorTagValueProvider, ICachesResetService cachesResetService)
        {
            _urlHelper = urlHelper;
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _cachesResetService = cachesResetService;
        }

        public async Task ExecuteAsync(IBrowserPageViewModel viewModel, string url)
        {
            // The back navigation comes first, and the cache reset runs only if it completes
            // without throwing.
            await viewModel.NavigateBackAsync(null);
            await _cachesResetService.ResetMemberAccountDetailsCachesAsync(true);
        }

        public bool IsMatch(string originalUrl, string currentUrl)
        {
            try
            {
                // Both checks use only the current URL; the original URL is ignored. This rule
                // differs from the standard-upgrade rule only in the updated value, which is 20
                // here.
                var pageMatches = _urlHelper.UrlPathEndsWith(currentUrl, "members/profile");
                var parameterMatches = _urlHelper.UrlQueryContainsParameter(currentUrl, "updated", "20");

                return pageMatches && parameterMatches;
            }
            catch (Exception ex)
            {
                // The error is reported with the handled tag and the URL is treated as no match,
                // so a helper failure does not propagate out of IsMatch.
                _errorLoggingService.ReportError(ex, new()
                {
                    { _errorTagKeyProvider.Handled, _errorTagValueProvider.True }
                });

                return false;
            }
        }
    }
}
