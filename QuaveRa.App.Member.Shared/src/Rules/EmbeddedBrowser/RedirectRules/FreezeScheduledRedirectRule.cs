/*
 * Matches when the current embedded-browser URL equals the configured freeze-scheduled URL. The
 * shared base class then navigates back and resets the member account-detail caches.
 */
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class FreezeScheduledRedirectRule : ResetAccountDetailsCacheRedirectRuleBase
    {
        private readonly IUrlProvider _urlProvider;
        private readonly IUrlHelper _urlHelper;

        public FreezeScheduledRedirectRule(
            IUrlProvider urlProvider,
            IUrlHelper urlHelper,
            IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider, 
            IErrorTagValueProvider errorTagValueProvider,
            ICachesResetService cachesResetService)
            : base(
                errorLoggingService, 
                errorTagKeyProvider, 
                errorTagValueProvider, 
                cachesResetService)
        {
            _urlProvider = urlProvider;
            _urlHelper = urlHelper;
        }

        /// <summary>
        /// If reading the configured URL throws UrlMissingException, the base class returns no
        /// match without reporting it. Other exceptions are reported as handled.
        /// </summary>
        protected override bool IsMatch(string currentUrl)
            => _urlHelper.AreEqual(currentUrl, _urlProvider.FreezeSuccessfullyScheduledUrl, true, true);
    }
}
