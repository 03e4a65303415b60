/*
 * Dashboard tile rule for the onboarding gym essentials tile. The constructor sets the onboarding
 * feature switch and the tile details, and IsVisibleAsync passes the decision to the onboarding
 * service. No status filter is set and the member argument is not used, so who sees the tile
 * depends on the switch, the base rule and the service.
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

    /// <summary>
    /// The gym essentials tips of the onboarding; the onboarding service decides who still gets
    /// them.
    /// </summary>
    public class OnboardingGymEssentialsTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IOnboardingService _onboardingService;

        public OnboardingGymEssentialsTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IOnboardingService onboardingService)
        {
            _onboardingService = onboardingService;
            FeatureSwitchesVisibility = featureSwitchProvider.Onboarding.ShowGymEssentialsTile;

            Details = new TileDetails
            {
                View = typeof(OnboardingGymEssentialsTile),
                Order = dashboardConfigProvider.Config.TileOrder.OnboardingGymEssentials,
                AutomationId = TileAutomationIdProvider.OnboardingGymEssentialsTile,
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // Returned without await, so the service's task, including any fault, goes straight to
            // the base rule.
            return _onboardingService.ShouldGymEssentialsTileBeShown();
        }
    }
}
