/*
 * Shows the restart direct debit tile when the member's membership options, fetched through the
 * cached membership client, include a direct debit restart. The restart membership rule makes the
 * same options call but looks for the rejoin option instead.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartDirectDebit;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class RestartDirectDebitTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly ICachedMembershipClient _membershipClient;

        public RestartDirectDebitTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider, IDashboardConfigProvider dashboardConfigProvider, ICachedMembershipClient membershipClient)
        {
            _membershipClient = membershipClient;
            FeatureSwitchesVisibility = featureSwitchProvider.Membership.ShowRestartDirectDebitTile;

            Details = new TileDetails
            {
                View = typeof(RestartDirectDebitTile),
                Order = dashboardConfigProvider.Config.TileOrder.RestartDirectDebit,
                AutomationId = TileAutomationIdProvider.RestartDirectDebit,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            var options = await _membershipClient.GetMembershipOptionsAsync();

            // One matching option is enough, and an empty list gives false. For example, options
            // that hold only MemberRejoin give false here but true in the restart membership rule.
            return options.Any(o => o.Option == MembershipOptionType.DirectDebitRestart);
        }
    }
}
