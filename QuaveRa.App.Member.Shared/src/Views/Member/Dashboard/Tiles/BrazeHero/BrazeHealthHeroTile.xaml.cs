/*
 * Pairs the health hero tile view with its view model, which forwards four services to the shared
 * tile base and narrows it to cards marked IsHealthHeroTile.
 */
using QuaveRa.App.Member.Shared.Constants.System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeHero
{
    public partial class BrazeHealthHeroTile
    {
        public BrazeHealthHeroTile() => InitializeComponent();
    }

    public class BrazeHealthHeroTileViewModel : BrazeTileViewModelBase
    {
        public BrazeHealthHeroTileViewModel(IViewModelBaseServices baseViewModelServices, Services.Messaging.IMessagingService messagingService, Services.Tracking.UserEvents.IUserEventService userEventService, Providers.DashboardTiles.IDashboardConfigProvider dashboardConfigProvider) : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider) { }

        /// <summary>
        /// Only the IsHealthHeroTile flag decides; no other card data is checked.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsHealthHeroTile;
    }
}
