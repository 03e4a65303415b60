/*
 * Fills a dashboard tile's title, description and image from the trainer tile in cached personal
 * training data, and opens the promo page when tapped. Loading starts background work and returns
 * at once, so the properties are set later. Refresh reruns the same load.
 */
using QuaveRa.App.Member.Shared.PersonalTraining.CachedClient;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;
using Prism.Navigation;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.PersonalTraining.Tiles
{
    public class PersonalTrainingTileViewModel : TileViewModelBase
    {
        private readonly ICachedPersonalTrainingClient _cachedPersonalTrainingClient;

        public string Title { get; private set; }

        public string Description { get; private set; }

        public string ImageUrl { get; private set; }

        public PersonalTrainingTileViewModel(
            ICachedPersonalTrainingClient cachedPersonalTrainingClient,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _cachedPersonalTrainingClient = cachedPersonalTrainingClient;
        }

        /// <summary>
        /// The returned task is already complete before the data arrives, so callers awaiting it do
        /// not wait for the properties to be filled.
        /// </summary>
        protected override Task OnLoadDataAsync()
        {
            FireAndForgetStatusHelper.Run(OnLoadDataInternalAsync());
            return Task.CompletedTask;
        }

        protected override Task OnRefreshDataAsync()
        {
            return OnLoadDataAsync();
        }

        private async Task OnLoadDataInternalAsync()
        {
            var personalTraining = await _cachedPersonalTrainingClient.GetPersonalTrainersAsync();
            // PersonalTrainingTileVisibilityRule shows this tile only when TrainerTile exists and
            // its title, description and image URL are non-blank.
            var tileDetails = personalTraining.TrainerTile;

            Title = tileDetails.Title;
            Description = tileDetails.Description;
            ImageUrl = tileDetails.FeatureImageUrl;
        }

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // Navigation carries no parameters, and the tap's commandParameter is ignored.
            await OnNavigateRequest("PersonalTrainingPromoPage", (NavigationParameters)null);
        }
    }
}
