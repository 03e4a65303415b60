/*
 * Dashboard tile that, when tapped, asks to navigate to the training tab page with the in-gym tab
 * chosen.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views.Training;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public class TrainingTileViewModel : TileViewModelBase
    {
        public TrainingTileViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {

        }

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // Under the "Tab" key, the parameters carry the InGym id from TrainingTabIdProvider.
            var navigationParameters = new NavigationParameters
            {
                { "Tab", TrainingTabIdProvider.InGym }
            };

            await OnNavigateRequest(nameof(Training.TrainingTabPage), navigationParameters);
        }
    }
}
