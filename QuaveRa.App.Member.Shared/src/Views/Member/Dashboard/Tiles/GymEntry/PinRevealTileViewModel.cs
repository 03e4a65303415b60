using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymEntry
{
    /// <summary>
    /// Dashboard tile that shows the member's gym access PIN on its own page.
    /// </summary>
    public class PinRevealTileViewModel : TileViewModelBase
    {
        public PinRevealTileViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }

        internal override Task TileTappedAsync(object commandParameter) => OnNavigateModalRequest("MemberPinPage", null);
    }
}
