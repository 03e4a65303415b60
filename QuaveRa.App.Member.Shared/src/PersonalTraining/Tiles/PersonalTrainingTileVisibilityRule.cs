/*
 * Decides whether the personal training dashboard tile appears. The constructor stores the feature
 * switch and the tile's view, order and automation id. IsVisibleAsync then requires the cached
 * trainer data to hold a tile with non-blank title, description and feature image URL. It reads
 * the same cached client that PersonalTrainingTileViewModel loads from, so the tile is only shown
 * when that model has content to display.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.PersonalTraining.CachedClient;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.PersonalTraining.Tiles
{
    public class PersonalTrainingTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IDashboardConfigProvider _dashboardConfigProvider;
        private readonly ICachedPersonalTrainingClient _personalTrainingClient;

        public PersonalTrainingTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            ICachedPersonalTrainingClient personalTrainingClient)
        {
            _dashboardConfigProvider = dashboardConfigProvider;
            _personalTrainingClient = personalTrainingClient;
            // Read once here and kept on the base rule as the feature-switch part of visibility.
            FeatureSwitchesVisibility = featureSwitchProvider.PersonalTraining.ShowTile;

            // Tells the dashboard which view to build for this tile, where it sits in the tile
            // order, and which automation id it carries.
            Details = new TileDetails
            {
                View = typeof(PersonalTrainingTile),
                Order = dashboardConfigProvider.Config.TileOrder.PersonalTraining,
                AutomationId = TileAutomationIdProvider.PersonalTraining
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            var personalTraining = await _personalTrainingClient.GetPersonalTrainersAsync();
            var personalTrainerTile = personalTraining.TrainerTile;

            // Whitespace-only text counts as missing. For example, a tile with a title and
            // description but a blank image URL returns false and stays hidden.
            return
                   personalTrainerTile != null
                && !string.IsNullOrWhiteSpace(personalTrainerTile.Title)
                && !string.IsNullOrWhiteSpace(personalTrainerTile.Description)
                && !string.IsNullOrWhiteSpace(personalTrainerTile.FeatureImageUrl);
        }
    }
}
