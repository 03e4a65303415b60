/*
 * Decides whether the equipment guides tile appears on the dashboard and in which position. The
 * constructor fixes the feature switch state and the default tile details. The base Run applies
 * its own checks, and IsVisibleAsync adds the rule that the cached client must return at least one
 * category. When the tile is visible and the member is not an existing member, Run moves the tile
 * to the onboarding position from the dashboard config.
 */
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.EquipmentGuides.CachedClient;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using QuaveRa.App.Member.Shared.Services.Onboarding;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.Tiles
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EquipmentGuidesTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IDashboardConfigProvider _dashboardConfigProvider;
        private readonly IOnboardingService _onboardingService;
        private readonly ICachedEquipmentGuidesClient _equipmentGuidesClient;

        public EquipmentGuidesTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider,
                                                 IDashboardConfigProvider dashboardConfigProvider,
                                                 IOnboardingService onboardingService,
                                                 ICachedEquipmentGuidesClient equipmentGuidesClient)
        {
            _dashboardConfigProvider = dashboardConfigProvider;
            _onboardingService = onboardingService;
            _equipmentGuidesClient = equipmentGuidesClient;

            // The switch value is copied here once, so the rule keeps the value it had when it was
            // constructed.
            FeatureSwitchesVisibility = featureSwitchProvider.EquipmentGuides.ShowTile;
            Details = new TileDetails
            {
                View = typeof(EquipmentGuidesTile),
                Order = dashboardConfigProvider.Config.TileOrder.EquipmentGuides,
                AutomationId = TileAutomationIdProvider.EquipmentGuides
            };
        }

        public override async Task<TileDetails> Run(TileVisibilitySettings settings)
        {
            var result = await base.Run(settings);
            // Because of short-circuit evaluation, the onboarding check runs only for visible
            // tiles. Hidden tiles keep their default order.
            if (result.IsVisible && !await _onboardingService.IsExistingMember())
            {
                result.Order = _dashboardConfigProvider.Config.TileOrder.EquipmentGuidesOnboarding;
            }

            return result;
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            var guides = await _equipmentGuidesClient.GetEquipmentGuidesAsync();
            // An empty guide list hides the tile.
            return guides.Any();
        }
    }
}
