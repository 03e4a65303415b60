/*
 * Code-behind for a dashboard tile view whose content is defined in its paired XAML markup.
 */
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeNotification;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeNotification
{
    public partial class BrazeNotificationTile : ContentView
    {
        public BrazeNotificationTile()
        {
            // Builds the XAML-defined content; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
