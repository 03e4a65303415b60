using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views.Training;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    /// <summary>
    /// Dashboard tile that opens the training page on its at-home (digital classes) tab.
    /// </summary>
    public class DigitalClassesTileViewModel : TileViewModelBase
    {
        public DigitalClassesTileViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }

        internal override Task TileTappedAsync(object commandParameter)
        {
            return OnNavigateRequest("TrainingTabPage", new NavigationParameters
            {
                { "Tab", TrainingTabIdProvider.AtHome }
            });
        }
    }
}
