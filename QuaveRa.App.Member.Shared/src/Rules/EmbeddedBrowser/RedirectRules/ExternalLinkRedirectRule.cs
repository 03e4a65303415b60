/*
 * Decides whether a page loaded in the embedded browser has moved to another site and should open
 * in the external browser instead. IsMatch parses both URLs and compares the current domain
 * against four things: the configured website domain, the original page's domain, the live chat
 * host and a fixed exclusion list. ExecuteAsync hands the URL to the view model's external-browser
 * navigation. Unlike the cache-reset rules, this rule reports BrowserGoBackAfterRuleExecution as
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class ExternalLinkRedirectRule : IBrowserRedirectRule
    {
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly IUrlProvider _urlProvider;

        public bool BrowserGoBackAfterRuleExecution => true;

        /// <summary>
        /// Domains that stay inside the embedded browser even though they differ from the original
        /// page. Every entry is parsed again on each IsInExclusionList call.
        /// </summary>
        private readonly IEnumerable<string> _exclusionList = new List<string>
        {
            "https://quavera.cloudflareaccess.com", "https://login.microsoftonline.com"
        };

        public ExternalLinkRedirectRule(
            IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            IUrlProvider urlProvider)
        {
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _urlProvider = urlProvider;
        }

        public async Task ExecuteAsync(IBrowserPageViewModel viewModel, string url)
        {
            await viewModel.NavigateToExternalBrowserAsync(url);
        }

        public bool IsMatch(string originalUrl, string currentUrl)
        {
            if (string.IsNullOrEmpty(originalUrl) || string.IsNullOrEmpty(currentUrl))
            {
                return false;
            }

            // A missing configured URL becomes a null live chat URI or an empty website domain. An
            // unconfigured live chat then drops out of the host comparison.
            var liveChatUri = GetLiveChatUri();

            var internalSiteDomain = GetInternalSiteDomain();

            try
            {
                var currentUri = new Uri(currentUrl);
                var currentDomain = currentUri.GetDomain();

                // Pages on the configured website domain stay in the embedded browser, even when
                // the original page was on another domain.
                if (currentDomain.Equals(internalSiteDomain, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }

                //is staying within our domain?
                var originalUri = new Uri(originalUrl);
                var originalDomain = originalUri.GetDomain();

                // Example: the original page is on one domain and the current page is on another
                // domain that is neither the live chat host nor excluded, so the result is true.
                // Live chat is compared by full Host, while the other checks use GetDomain.
                return !currentDomain.Equals(originalDomain, StringComparison.InvariantCultureIgnoreCase) &&
                       (liveChatUri == null || !currentUri.Host.Equals(liveChatUri.Host, StringComparison.InvariantCultureIgnoreCase)) &&
                       !IsInExclusionList(currentUri);
            }
            catch (Exception ex)
            {
                // A malformed URL makes the Uri constructor throw. The error is reported as
                // handled and the page is treated as not external.
                _errorLoggingService.ReportError(ex, new Dictionary<string, string>
                    {{_errorTagKeyProvider.Handled, _errorTagValueProvider.True}});
                return false;
            }
        }

        private Uri GetLiveChatUri()
        {
            try
            {
                return new Uri(_urlProvider.LiveChatServerUrl);
            }
            catch (UrlMissingException)
            {
                return null;
            }
        }

        private string GetInternalSiteDomain()
        {
            try
            {
                return new Uri(_urlProvider.WebsiteUrl).GetDomain();
            }
            catch (UrlMissingException)
            {
                return string.Empty;
            }
        }

        private bool IsInExclusionList(Uri currentUri)
        {
            return _exclusionList.Any(x => new Uri(x).GetDomain().Equals(currentUri.GetDomain(), StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
