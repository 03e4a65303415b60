using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Providers.Urls;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    /// <summary>
    /// Dashboard tile for members whose membership has not started yet: opens the equipment web
    /// page, as the pre-join equipment tile does.
    /// </summary>
    public class DelayedStartEquipmentTileViewModel : TileViewModelBase
    {
        private readonly IUrlProvider _urlProvider;

        public DelayedStartEquipmentTileViewModel(IViewModelBaseServices baseViewModelServices, IUrlProvider urlProvider) : base(baseViewModelServices)
        {
            _urlProvider = urlProvider;
        }

        internal override Task TileTappedAsync(object isAutoNavigate) => OnNavigateModalRequest(_urlProvider.EquipmentUrl, null);
    }
}
