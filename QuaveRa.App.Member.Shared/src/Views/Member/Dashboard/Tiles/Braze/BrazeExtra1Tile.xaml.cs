/*
 * Pairs the BrazeExtra1Tile view, whose constructor loads its XAML, with a view model that
 * forwards four services to the shared tile base and accepts only cards flagged IsBrazeExtra1Tile.
 */
using QuaveRa.App.Member.Shared.Constants.System;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze
{
    public partial class BrazeExtra1Tile
    {
        public BrazeExtra1Tile() => InitializeComponent();
    }

    public class BrazeExtra1TileViewModel : BrazeTileViewModelBase
    {
        public BrazeExtra1TileViewModel(IViewModelBaseServices baseViewModelServices, Services.Messaging.IMessagingService messagingService, Services.Tracking.UserEvents.IUserEventService userEventService, Providers.DashboardTiles.IDashboardConfigProvider dashboardConfigProvider) : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider) { }

        /// <summary>
        /// The test rests on the card's own flag alone, so a card without IsBrazeExtra1Tile set is
        /// refused.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsBrazeExtra1Tile;
    }
}
