/*
 * Defines the view model for one dashboard tile. It hands its four services unchanged to
 * BrazeTileViewModelBase and accepts only content cards flagged IsBrazeExtra2Tile.
 */
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze
{
    public class BrazeExtra2TileViewModel : BrazeTileViewModelBase
    {
        public BrazeExtra2TileViewModel(
            IViewModelBaseServices baseViewModelServices,
            IMessagingService messagingService,
            IUserEventService userEventService,
            IDashboardConfigProvider dashboardConfigProvider)
            : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider)
        {
        }

        /// <summary>
        /// A card counts as valid only when its IsBrazeExtra2Tile flag is true. The card must not
        /// be null, since reading the flag would throw.
        /// </summary>
        protected override bool IsValidContentCard(IContentCard card)
        {
            return card.IsBrazeExtra2Tile;
        }
    }
}
