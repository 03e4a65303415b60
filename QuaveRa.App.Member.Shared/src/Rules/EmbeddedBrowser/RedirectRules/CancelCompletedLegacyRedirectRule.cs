/*
 * Matches an embedded-browser URL whose query has the updated parameter equal to 16. The shared
 * base class then navigates back with isBusy set and resets the member account-detail caches.
 */
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class CancelCompletedLegacyRedirectRule : ResetAccountDetailsCacheRedirectRuleBase
    {
        private readonly IUrlHelper _urlHelper;

        public CancelCompletedLegacyRedirectRule(
            IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            ICachesResetService cachesResetService,
            IUrlHelper urlHelper)
            : base(
                errorLoggingService,
                errorTagKeyProvider,
                errorTagValueProvider,
                cachesResetService)
        {
            _urlHelper = urlHelper;
        }

        /// <summary>
        /// Only the current URL is checked. The base class catches any exception thrown here and
        /// treats it as no match.
        /// </summary>
        protected override bool IsMatch(string currentUrl)
        {
            return _urlHelper.UrlQueryContainsParameter(currentUrl, "updated", "16", true);
        }
    }
}
