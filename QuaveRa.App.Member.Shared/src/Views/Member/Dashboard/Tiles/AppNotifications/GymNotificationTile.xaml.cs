/*
 * Notification tile whose layout is defined in XAML and compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GymNotificationTile : AppNotificationsTile
    {
        public GymNotificationTile()
        {
            // Builds the XAML-defined layout; named elements stay unset until this call runs.
            InitializeComponent();
        }
    }
}
