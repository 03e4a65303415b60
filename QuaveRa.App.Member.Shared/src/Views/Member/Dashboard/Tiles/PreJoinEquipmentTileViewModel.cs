/*
 * Exposes an equipment URL, taken from the URL provider at construction, and opens it as a modal
 * navigation when the tile is tapped.
 */
using QuaveRa.App.Member.Shared.Providers.Urls;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public class PreJoinEquipmentTileViewModel : TileViewModelBase
    {
        string _equipmentUrl;
        public string EquipmentUrl
        {
            get => _equipmentUrl;
            set
            {
                // Ordinal equality returns early, so bindings are notified only when the URL
                // actually changes.
                if (string.Equals(_equipmentUrl, value, StringComparison.Ordinal)) return;
                _equipmentUrl = value;
                OnPropertyChanged(nameof(EquipmentUrl));
            }
        }

        public PreJoinEquipmentTileViewModel(IViewModelBaseServices baseViewModelServices, IUrlProvider urlProvider) : base(baseViewModelServices)
        {
            EquipmentUrl = urlProvider.EquipmentUrl;
        }


        /// <summary>
        /// The isAutoNavigate argument is not used here.
        /// </summary>
        internal override async Task TileTappedAsync(object isAutoNavigate) => await OnNavigateModalRequest(EquipmentUrl, null);
    }
}
