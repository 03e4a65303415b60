/*
 * Decides whether opening a URL needs the member to be signed in. A URL under the
 * restart-membership URL needs no sign-in when URLs are not taken from local config and a rejoin
 * switch is on. Otherwise sign-in is required exactly when the URL's domain equals the website's
 * domain.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Membership;

namespace QuaveRa.App.Member.Shared.Helpers.Urls
{
    public class UrlAuthenticationHelper : IUrlAuthenticationHelper
    {
        private readonly IUrlProvider _urlProvider;

        private readonly IRestartMembershipService _restartMembershipService;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        public UrlAuthenticationHelper(IUrlProvider urlProvider, IRestartMembershipService restartMembershipService, IFeatureSwitchProvider featureSwitchProvider)
        {
            _urlProvider = urlProvider;
            _restartMembershipService = restartMembershipService;
            _featureSwitchProvider = featureSwitchProvider;
        }

        public async Task<bool> IsAuthenticationRequiredAsync(string url)
        {
            // The awaited rejoin URL is fetched only under these switches. An empty result skips
            // the prefix test, which ignores case.
            if (!_featureSwitchProvider.Other.UseUrlsFromLocalConfig &&
                _featureSwitchProvider.Membership.Rejoin.IsAnySwitchEnabled)
            {
                var rejoinUrl = await _restartMembershipService.GetRestartMembershipUrlAsync();
                if (!string.IsNullOrEmpty(rejoinUrl) && url.ToLowerInvariant().StartsWith(rejoinUrl.ToLowerInvariant()))
                {
                    return false;
                }
            }

            // Both strings must be absolute URIs, or the Uri constructor throws
            // UriFormatException. The domains then compare without regard to case.
            var currentDomain = new global::System.Uri(url).GetDomain();
            var websiteDomain = new global::System.Uri(_urlProvider.WebsiteUrl).GetDomain();

            return websiteDomain.Equals(currentDomain, global::System.StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
