/*
 * Base for embedded-browser rules that navigate back and then reset the member account-detail
 * caches. Subclasses supply a single-URL IsMatch and may override the back-navigation parameters.
 * The public IsMatch wraps that check in error handling, and ExecuteAsync awaits the back
 * navigation before starting the cache reset.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Views;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public abstract class ResetAccountDetailsCacheRedirectRuleBase : IBrowserRedirectRule
    {
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly ICachesResetService _cachesResetService;

        /// <summary>
        /// Receives only the current URL; the original URL given to the public IsMatch is dropped.
        /// </summary>
        protected abstract bool IsMatch(string currentUrl);

        public bool BrowserGoBackAfterRuleExecution => false;

        protected ResetAccountDetailsCacheRedirectRuleBase(
            IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            ICachesResetService cachesResetService)
        {
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _cachesResetService = cachesResetService;
        }

        public bool IsMatch(string originalUrl, string currentUrl)
        {
            try
            {
                return IsMatch(currentUrl);
            }
            catch (UrlMissingException)
            {
                // UrlMissingException becomes no match without being reported. Every other
                // exception is reported as handled before returning false.
                return false;
            }
            catch (Exception ex)
            {
                _errorLoggingService.ReportError(ex, new Dictionary<string, string>
                    {{_errorTagKeyProvider.Handled, _errorTagValueProvider.True}});
                return false;
            }
        }

        public async Task ExecuteAsync(IBrowserPageViewModel viewModel, string url)
        {
            NavigationParameters navBackParams = GetNavigateBackParameters();
            // isBusy defaults to true. A subclass that puts its own isBusy value in
            // GetNavigateBackParameters keeps that value.
            if (!navBackParams.ContainsKey("isBusy"))
            {
                navBackParams.Add("isBusy", true);
            }
            
            await viewModel.NavigateBackAsync(navBackParams);
            await _cachesResetService.ResetMemberAccountDetailsCachesAsync(shouldPublishMemberAccountDetailsResetEvent: true);
        }
        
        /// <summary>
        /// Returns a new instance on each call, and ExecuteAsync then adds to it.
        /// </summary>
        protected virtual NavigationParameters GetNavigateBackParameters() => new NavigationParameters();
    }
}
