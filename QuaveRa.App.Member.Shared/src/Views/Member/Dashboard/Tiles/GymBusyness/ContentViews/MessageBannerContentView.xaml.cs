/*
 * Code-behind for a Xamarin.Forms ContentView whose layout comes from its paired XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness.ContentViews
{
    public partial class MessageBannerContentView : ContentView
    {
        public MessageBannerContentView()
        {
            // Builds the XAML-declared children, which don't exist before this call.
            InitializeComponent();
        }
    }
}
