/*
 * Dashboard tile that, when tapped, opens the premium benefits page as a modal when that feature
 * switch is on, and otherwise sends the member to the upgrade browser with premium upgrade
 * parameters.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Services.Membership;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public class UpgradeToPremiumTileViewModel : TileViewModelBase
    {
        private readonly IShowUpgradeService _showUpgradeService;

        public UpgradeToPremiumTileViewModel(IViewModelBaseServices baseViewModelServices, IShowUpgradeService showUpgradeService)
            : base(baseViewModelServices)
        {
            _showUpgradeService = showUpgradeService;
        }

        internal override async Task TileTappedAsync(object isAutoNavigate)
        {
            if (FeatureSwitchProvider.Membership.Upgrade.Premium.ShowBenefits)
            {
                await OnNavigateModalRequest("PremiumBenefitsPage", null);
                // Returns early so that the benefits modal is shown instead of the upgrade
                // browser, not before it.
                return;
            }

            var navParams = new NavigationParameters
            {
                { "upgradeToPremium", true },
                { "utmCampaign", "Homepage_tile_premium_membership_summarypage" }
            };

            // Hands the navigation parameters and the base class's OnNavigateRequest callback to
            // the upgrade service.
            await _showUpgradeService.NavigateToUpgradeBrowser(navParams, OnNavigateRequest);
        }
    }
}
