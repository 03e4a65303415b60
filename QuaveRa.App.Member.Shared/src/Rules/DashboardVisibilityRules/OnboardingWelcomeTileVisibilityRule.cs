/*
 * Decides whether new members see the onboarding welcome tile and moves it to a separate
 * configured position once the welcome video has been watched. Existing members get false before
 * any onboarding details are fetched. Otherwise, the welcome video's IsVisible flag decides, and
 * the tile's order is rewritten on Details.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding;
using MemberDetails = QuaveRa.App.Member.Shared.AppModels.Member.MemberDetails;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class OnboardingWelcomeTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IOnboardingService _onboardingService;
        /// <summary>
        /// Kept so that each visibility check can pick between the two configured orders for the
        /// welcome tile.
        /// </summary>
        private readonly IDashboardConfigProvider _dashboardConfigProvider;

        public OnboardingWelcomeTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IOnboardingService onboardingService)
        {
            _onboardingService = onboardingService;
            _dashboardConfigProvider = dashboardConfigProvider;
            FeatureSwitchesVisibility = featureSwitchProvider.Onboarding.ShowWelcomeTile;

            Details = new TileDetails
            {
                View = typeof(OnboardingWelcomeTile),
                Order = dashboardConfigProvider.Config.TileOrder.OnboardingWelcomeTile,
                AutomationId = TileAutomationIdProvider.OnboardingWelcomeTile,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            if (await _onboardingService.IsExistingMember())
            {
                return false;
            }

            var onboarding = await _onboardingService.GetDetailsAsync(false);

            // The order changes on each check that reaches this line. If HasWatched is true, the
            // watched order is used; if not, the constructor's default is restored.
            Details.Order = onboarding.WelcomeVideo.HasWatched
                                ? _dashboardConfigProvider.Config.TileOrder.OnboardingWelcomeTileWatched
                                : _dashboardConfigProvider.Config.TileOrder.OnboardingWelcomeTile;

            // The order has already been updated here, even when this returns false.
            return onboarding.WelcomeVideo.IsVisible;
        }
    }
}
