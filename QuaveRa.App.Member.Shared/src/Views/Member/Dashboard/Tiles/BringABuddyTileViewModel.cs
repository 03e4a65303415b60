using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    /// <summary>
    /// Dashboard tile that opens the bring-a-buddy page, as the account menu item does.
    /// </summary>
    public class BringABuddyTileViewModel : TileViewModelBase
    {
        public BringABuddyTileViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }

        internal override Task TileTappedAsync(object commandParameter) => OnNavigateRequest("BringABuddyPage", null);
    }
}
