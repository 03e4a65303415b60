using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    /// <summary>
    /// Dashboard tile that opens the feedback categories, as the account menu item does.
    /// </summary>
    public class FeedbackTileViewModel : TileViewModelBase
    {
        public FeedbackTileViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }

        internal override Task TileTappedAsync(object commandParameter) => OnNavigateRequest("FeedbackCategoryPage", null);
    }
}
