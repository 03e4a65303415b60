/*
 * Code-behind for the app-upgrade notification tile; the constructor only builds its XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{
    public partial class AppUpgradeNotificationTile : AppNotificationsTile
    {
        public AppUpgradeNotificationTile()
        {
            InitializeComponent();
        }
    }
}
