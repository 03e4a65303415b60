/*
 * Decides whether premium or standard upgrades are offered and finds their URLs from the cached
 * membership options, gated by the membership upgrade feature switch. The availability checks and
 * the navigation helper all go through CheckUpgradeOptions. NavigateToUpgradeBrowser chooses the
 * option from navigation parameter keys and passes its URL to the caller's navigate delegate.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Models.Member;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.Api.Contracts.V2;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Services.Membership
{
    public class ShowUpgradeService : IShowUpgradeService
    {
        private readonly ICachedMembershipClient _membershipClient;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        public ShowUpgradeService(
            ICachedMembershipClient membershipClient,
            IFeatureSwitchProvider featureSwitchProvider)
        {
            _membershipClient = membershipClient;
            _featureSwitchProvider = featureSwitchProvider;
        }
        public async Task<bool> IsPremiumUpgradeAvailableAsync()
        {
            var premium = await GetPremiumUpgradeOption();
            return premium.IsUpgradeAvailable;
        }

        public async Task<bool> IsStandardUpgradeAvailableAsync()
        {
            var core = await GetStandardUpgradeOption();
            return core.IsUpgradeAvailable;
        }

        public async Task NavigateToUpgradeBrowser(INavigationParameters parameters, Func<string, NavigationParameters, Task> navigate)
        {
            string upgradeUrl = null;

            // Only the key's presence matters, not its value. If both keys are present, premium is
            // used.
            if (parameters.ContainsKey("upgradeToPremium"))
            {
                var premium = await GetPremiumUpgradeOption();
                upgradeUrl = premium.Url;
            }

            else if (parameters.ContainsKey("upgradeToCore"))
            {
                var standard = await GetStandardUpgradeOption();
                upgradeUrl = standard.Url;
            }

            // Nothing is navigated when neither key is present, the switch is off or the option is
            // missing.
            if (upgradeUrl != null)
            {
                // The as cast hands the delegate null when parameters is not a
                // NavigationParameters instance.
                await navigate(upgradeUrl, parameters as NavigationParameters);
            }
        }

        public Task<UpgradeOptionModel> GetPremiumUpgradeOption()
        {
            return CheckUpgradeOptions(MembershipOptionType.UpgradeToPremium);
        }

        public Task<UpgradeOptionModel> GetStandardUpgradeOption()
        {
            return CheckUpgradeOptions(MembershipOptionType.UpgradeToStandard);
        }

        private async Task<UpgradeOptionModel> CheckUpgradeOptions(MembershipOptionType type)
        {
            // With every upgrade switch off, both kinds report unavailable with a null Url, and
            // the client is not called.
            if (!_featureSwitchProvider.Membership.Upgrade.IsAnySwitchEnabled)
            {
                return new UpgradeOptionModel { IsUpgradeAvailable = false };
            }

            var membershipOptions = await _membershipClient.GetMembershipOptionsAsync();
            // A null options list, or no option of the requested type, gives an unavailable model
            // with a null Url.
            var upgradeOption = membershipOptions?.FirstOrDefault(option => option.Option == type);

            return new UpgradeOptionModel
            {
                IsUpgradeAvailable = upgradeOption != null,
                Url = upgradeOption?.TargetUrl
            };
        }
    }
}
