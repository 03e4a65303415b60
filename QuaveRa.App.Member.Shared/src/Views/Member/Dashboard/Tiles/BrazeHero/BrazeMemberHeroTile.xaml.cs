/*
 * Pairs the member hero tile view, whose constructor loads its XAML, with a view model that hands
 * its four services to the shared tile base and keeps only cards flagged IsMemberHeroTile.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Constants.System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeHero
{
    [DesignTimeVisible(true)]
    public partial class BrazeMemberHeroTile
    {
        public BrazeMemberHeroTile() => InitializeComponent();
    }

    public class BrazeMemberHeroTileViewModel : BrazeTileViewModelBase
    {
        public BrazeMemberHeroTileViewModel(IViewModelBaseServices baseViewModelServices, Services.Messaging.IMessagingService messagingService, Services.Tracking.UserEvents.IUserEventService userEventService, Providers.DashboardTiles.IDashboardConfigProvider dashboardConfigProvider) : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider) { }

        /// <summary>
        /// A card also marked for another hero tile still passes here as long as IsMemberHeroTile
        /// is set.
        /// </summary>
        protected override bool IsValidContentCard(Models.Messaging.IContentCard card) => card.IsMemberHeroTile;
    }
}
