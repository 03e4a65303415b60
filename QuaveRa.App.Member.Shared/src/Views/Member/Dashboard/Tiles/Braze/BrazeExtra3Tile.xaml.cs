/*
 * Pairs a XAML-backed dashboard tile view with its view model. The view only loads its markup. The
 * view model forwards its services to BrazeTileViewModelBase and accepts only content cards
 * flagged IsBrazeExtra3Tile.
 */
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze
{
    public partial class BrazeExtra3Tile
    {
        public BrazeExtra3Tile ()
        {
            // Builds the tile's elements from its XAML markup; without this call the tile shows
            // nothing.
            InitializeComponent ();
        }
    }

    public class BrazeExtra3TileViewModel : BrazeTileViewModelBase
    {
        public BrazeExtra3TileViewModel(
            IViewModelBaseServices baseViewModelServices,
            IMessagingService messagingService,
            IUserEventService userEventService,
            IDashboardConfigProvider dashboardConfigProvider)
            : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider)
        {
        }

        /// <summary>
        /// Valid only when IsBrazeExtra3Tile is true; a null card would throw here.
        /// </summary>
        protected override bool IsValidContentCard(IContentCard card)
        {
            return card.IsBrazeExtra3Tile;
        }
    }
}
