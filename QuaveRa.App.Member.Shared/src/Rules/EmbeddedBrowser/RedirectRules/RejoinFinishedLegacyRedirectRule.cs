/*
 * Matches the first URL whose path ends in members/first-login, then never matches again for the
 * life of this instance. The shared base class handles the match with a back navigation followed
 * by a cache reset.
 */
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class RejoinFinishedLegacyRedirectRule : ResetAccountDetailsCacheRedirectRuleBase
    {
        private readonly IUrlHelper _urlHelper;
        /// <summary>
        /// Only whether this count is above zero is ever used.
        /// </summary>
        private int _matchCount;

        public RejoinFinishedLegacyRedirectRule(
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
            // Example: the first members/first-login URL returns true and sets the count to 1. The
            // next one returns false, even if it is the same URL.
            if (_matchCount > 0)
            {
                return false;
            }
            
            var result = _urlHelper.UrlPathEndsWith(currentUrl, "members/first-login");
            if(result)
            {
                _matchCount++;
            }
            
            return result;
        }
    }
}
