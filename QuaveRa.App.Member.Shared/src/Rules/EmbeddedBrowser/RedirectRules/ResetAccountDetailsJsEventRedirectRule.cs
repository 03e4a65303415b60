/*
 * Handles the page's web-journey-completed script event. It looks up the membership option whose
 * target URL equals the browser's initial URL without UTM codes. When the feature switch allows,
 * it picks a thank-you page for upgrade options. It then navigates back, carrying that page as an
 * auto-navigate target, and resets the member account caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Views;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public class ResetAccountDetailsJsEventRedirectRule : IBrowserJsEventRedirectRule
    {
        private readonly ICachesResetService _cachesResetService;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly List<string> _supportedEvents = new List<string>()
        {
            "pgWebJourneyCompleted"
        };

        public ResetAccountDetailsJsEventRedirectRule(ICachesResetService cachesResetService,
            ICachedMembershipClient membershipClient, IFeatureSwitchProvider featureSwitchProvider)
        {
            _cachesResetService = cachesResetService;
            _membershipClient = membershipClient;
            _featureSwitchProvider = featureSwitchProvider;
        }

        /// <summary>
        /// Matching is an exact, case-sensitive comparison against the supported event list.
        /// </summary>
        public bool IsMatch(string eventName) => _supportedEvents.Contains(eventName);

        public async Task ExecuteAsync(IBrowserPageViewModel viewModel)
        {
            var options = await _membershipClient.GetMembershipOptionsAsync();
            // If no option matches or the switch is off, the target stays empty and the back
            // navigation carries no auto-navigate entry.
            var option = options.FirstOrDefault(o => o.TargetUrl == viewModel.InitialUrlWithoutUtmCodes);

            var targetPage = string.Empty;
            if (option != null && _featureSwitchProvider.Membership.Upgrade.ShowThankYouPageOnCompletion)
            {
                 // For example, a PlusUpgrade option maps to ThankYouPlusUpgradePage, while any
                 // type other than the two upgrades maps to empty and is treated like no match.
                 targetPage = option.Option switch
                {
                    MembershipOptionType.PlusUpgrade => "ThankYouPlusUpgradePage",
                    MembershipOptionType.StandardUpgrade => "ThankYouUpgradePage",
                    _ => string.Empty
                };
            }

            var navigateBackParams = new NavigationParameters
            {
                { "isBusy", true }
            };

            if (!string.IsNullOrEmpty(targetPage))
            {
                var autoNavigateArgs = new AutoNavigateArgs { NavigateModal = false, Path = targetPage };
                navigateBackParams.Add("autoNavigate", autoNavigateArgs);
            }

            // The caches are reset only after the back navigation completes; an exception during
            // navigation skips the reset.
            await viewModel.NavigateBackAsync(navigateBackParams);
            await _cachesResetService.ResetMemberAccountDetailsCachesAsync(true);
        }
    }
}
