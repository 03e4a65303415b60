/*
 * Hides the personal trainer tile for members whose home gym appears in the app configuration's
 * staff-only gym ids. The feature switch and tile details are set once in the constructor, and the
 * check runs synchronously on each call.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.PersonalTrainer;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;

    public class PersonalTrainerTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IAppConfiguration _appConfiguration;

        public PersonalTrainerTileVisibilityRule(IDashboardConfigProvider dashboardConfigProvider, IFeatureSwitchProvider featureSwitchProvider, IAppConfiguration appConfiguration)
        {
            _appConfiguration = appConfiguration;
            FeatureSwitchesVisibility = featureSwitchProvider.PersonalTrainer.ShowTile;

            Details = new TileDetails
            {
                View = typeof(PersonalTrainerTile),
                Order = dashboardConfigProvider.Config.TileOrder.PersonalTrainer,
                AutomationId = TileAutomationIdProvider.PersonalTrainers,
            };
        }

        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // A home gym id found in StaffOnlyGymIds gives false, and any other id gives true.
            // member.HomeGym is read without a null check, so it must be set before this is
            // called.
            return Task.FromResult(!_appConfiguration.StaffOnlyGymIds.Contains(member.HomeGym.Id));
        }
    }
}
