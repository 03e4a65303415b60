/*
 * Pairs a XAML-backed member tile view, marked visible to design-time tools, with its view model.
 * The view model forwards its services to BrazeTileViewModelBase and accepts only content cards
 * flagged IsMemberTile.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze
{
    [DesignTimeVisible(true)]
    public partial class BrazeMemberTile
    {
        public BrazeMemberTile() 
        {
            // Builds the tile's elements from its XAML markup; without this call the tile shows
            // nothing.
            InitializeComponent();
        }
    }

    public class BrazeMemberTileViewModel : BrazeTileViewModelBase
    {
        public BrazeMemberTileViewModel(
            IViewModelBaseServices baseViewModelServices, 
            IMessagingService messagingService, 
            IUserEventService userEventService, 
            IDashboardConfigProvider dashboardConfigProvider) 
            : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider)
        {
        }

        protected override bool IsValidContentCard(IContentCard card)
        {
            // Valid only when IsMemberTile is true; a null card would throw here.
            return card.IsMemberTile;
        }
    }
}
