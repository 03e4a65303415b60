/*
 * Decides whether new members see the discover-activities onboarding tile. It also moves the tile
 * to a different configured position once the tile's video has been watched. Existing members are
 * turned away before onboarding details are fetched. For everyone else, the video's IsVisible flag
 * gives the answer, and the order is rewritten on the rule's own Details object.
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

    public class OnboardingDiscoverActivitiesTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IOnboardingService _onboardingService;
        /// <summary>
        /// Kept so that each visibility check can choose between the watched and unwatched orders
        /// from config.
        /// </summary>
        private readonly IDashboardConfigProvider _dashboardConfigProvider;

        public OnboardingDiscoverActivitiesTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            IOnboardingService onboardingService)
        {
            _onboardingService = onboardingService;
            _dashboardConfigProvider = dashboardConfigProvider;
            FeatureSwitchesVisibility = featureSwitchProvider.Onboarding.ShowDiscoverClassesTile;

            Details = new TileDetails
            {
                View = typeof(OnboardingDiscoverActivitiesTile),
                Order = dashboardConfigProvider.Config.TileOrder.OnboardingDiscoverActivitiesTile,
                AutomationId = TileAutomationIdProvider.OnboardingDiscoverActivitiesTile,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            if (await _onboardingService.IsExistingMember())
            {
                return false;
            }

            // This is the same call, with false, that the welcome tile rule makes.
            var onboarding = await _onboardingService.GetDetailsAsync(false);

            // Details.Order is overwritten on every check for a new member. For an existing
            // member, the early return leaves whatever order was set last, either by the
            // constructor or by an earlier check.
            Details.Order = onboarding.DiscoverClassesVideo.HasWatched
                               ? _dashboardConfigProvider.Config.TileOrder.OnboardingDiscoverClassesTileWatched
                               : _dashboardConfigProvider.Config.TileOrder.OnboardingDiscoverActivitiesTile;

            // The order is updated even when the video is not visible, because it is set before
            // this flag is returned.
            return onboarding.DiscoverClassesVideo.IsVisible;
        }
    }
}
