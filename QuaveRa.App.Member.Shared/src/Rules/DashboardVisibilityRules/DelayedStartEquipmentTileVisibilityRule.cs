using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    /// <summary>
    /// Equipment tile for pending members whose membership has not started at a gym that is
    /// already open; members of a gym that is still to open get the pre-join tile instead.
    /// </summary>
    public class DelayedStartEquipmentTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly ICachedGymsClient _gymClient;

        public DelayedStartEquipmentTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, ICachedGymsClient gymClient)
        {
            _gymClient = gymClient;
            FeatureSwitchesVisibility = featureSwitchProvider.Other.ShowDelayedStartTile;
            IncludeStatus = PendingOnly;

            Details = new TileDetails
            {
                View = typeof(DelayedStartEquipmentTile),
                Order = dashboardConfigProvider.Config.TileOrder.DelayedStartEquipment,
                AutomationId = TileAutomationIdProvider.DelayedStartEquipment,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            var gymData = await _gymClient.GetGymDetailsAsync(member.HomeGym.Id);

            return gymData != null && gymData.Status != GymStatus.Preopen;
        }
    }
}
