/*
 * Matches a URL that is on a members/profile path and has the updated query parameter equal to 13.
 * The shared base class then navigates back with isBusy set and resets the member account-detail
 * caches.
 */
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class FreezeScheduledLegacyRedirectRule : ResetAccountDetailsCacheRedirectRuleBase
    {
        private readonly IUrlHelper _urlHelper;

        public FreezeScheduledLegacyRedirectRule(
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
            _urlHelper = urlHelper;
        }

        protected override bool IsMatch(string currentUrl)
        {
            // The path ending and the query value must both hold. The base class turns any
            // exception here into no match.
            var urlPathMissedEnding = _urlHelper.UrlPathEndsWith(currentUrl, "members/profile");
            var urlContainsExpectedQuery = _urlHelper.UrlQueryContainsParameter(currentUrl, "updated", "13", true);
            return urlPathMissedEnding && urlContainsExpectedQuery;
        }
    }
}
