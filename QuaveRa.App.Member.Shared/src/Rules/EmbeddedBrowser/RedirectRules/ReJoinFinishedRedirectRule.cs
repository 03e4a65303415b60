/*
 * Matches when the current URL equals the configured rejoin-completed URL. The shared base class
 * then navigates back with isBusy set and resets the member account-detail caches.
 */
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class ReJoinFinishedRedirectRule : ResetAccountDetailsCacheRedirectRuleBase
    {
        private readonly IUrlProvider _urlProvider;
        private readonly IUrlHelper _urlHelper;

        public ReJoinFinishedRedirectRule(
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
        /// The original URL is ignored. A UrlMissingException from the provider gives no match
        /// silently, while any other exception is reported by the base class.
        /// </summary>
        protected override bool IsMatch(string currentUrl)
            => _urlHelper.AreEqual(currentUrl, _urlProvider.RejoinCompletedUrl, true, true); 
    }
}
