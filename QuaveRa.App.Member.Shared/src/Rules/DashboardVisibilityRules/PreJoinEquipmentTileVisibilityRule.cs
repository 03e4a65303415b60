/*
 * Shows the pre-join equipment tile to members in the PendingOnly status set whose home gym is
 * still pre-opening. The status filter is set in the constructor. The visibility check fetches the
 * home gym's details through the cached gyms client and compares the gym's status.
 */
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

    public class PreJoinEquipmentTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly ICachedGymsClient _gymClient;

        public PreJoinEquipmentTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, ICachedGymsClient gymClient)
        {
            _gymClient = gymClient;
            FeatureSwitchesVisibility = featureSwitchProvider.Other.ShowPrejoinTile;
            // IncludeStatus restricts this rule to the inherited PendingOnly set, the inclusive
            // counterpart of the member benefits rule's ExcludeStatus.
            IncludeStatus = PendingOnly;

            Details = new TileDetails
            {
                View = typeof(PreJoinEquipmentTile),
                Order = dashboardConfigProvider.Config.TileOrder.PreJoinEquipment,
                AutomationId = TileAutomationIdProvider.PreJoinEquipment,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The gym is looked up by member.HomeGym.Id, so the member's home gym must be set
            // before this is called.
            var gymData = await _gymClient.GetGymDetailsAsync(member.HomeGym.Id);

            // Only GymStatus.Preopen gives true; any other status hides the tile.
            return gymData.Status == GymStatus.Preopen;
        }
    }
}
