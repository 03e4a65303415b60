/*
 * Shows the restart membership tile when the member's membership options from the cached
 * membership client include a rejoin option. The restart direct debit rule checks the same list
 * for a different option type.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartMembership;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class RestartMembershipTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly ICachedMembershipClient _membershipClient;

        public RestartMembershipTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, ICachedMembershipClient membershipClient)
        {
            _membershipClient = membershipClient;
            FeatureSwitchesVisibility = featureSwitchProvider.Membership.Rejoin.ShowTile;

            Details = new TileDetails
            {
                View = typeof(RestartMembershipTile),
                Order = dashboardConfigProvider.Config.TileOrder.RestartMembership,
                AutomationId = TileAutomationIdProvider.RestartMembership,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            var options = await _membershipClient.GetMembershipOptionsAsync();

            // One MemberRejoin entry anywhere in the options is enough, and an empty list hides
            // the tile. For example, options holding only DirectDebitRestart give false here but
            // true for the restart direct debit tile.
            return options.Any(o => o.Option == MembershipOptionType.MemberRejoin);
        }
    }
}
