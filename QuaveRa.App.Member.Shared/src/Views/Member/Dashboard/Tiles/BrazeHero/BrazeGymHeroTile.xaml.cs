/*
 * Pairs the gym hero tile view with a view model that passes its four injected services unchanged
 * to the shared tile base and accepts only content cards whose IsGymHeroTile flag is set.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Constants.System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeHero
{
    [DesignTimeVisible(true)]
    public partial class BrazeGymHeroTile
    {
        public BrazeGymHeroTile() => InitializeComponent();
    }

    public class BrazeGymHeroTileViewModel : BrazeTileViewModelBase
    {
        public BrazeGymHeroTileViewModel(IViewModelBaseServices baseViewModelServices, Services.Messaging.IMessagingService messagingService, Services.Tracking.UserEvents.IUserEventService userEventService, Providers.DashboardTiles.IDashboardConfigProvider dashboardConfigProvider) : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider) { }

        /// <summary>
        /// Any card with IsGymHeroTile false is rejected, whatever its other flags say.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsGymHeroTile;
    }
}
