/*
 * A Xamarin.Forms ContentView whose constructor only loads the layout declared in its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.ContentViews
{
    public partial class InfoTilesView : ContentView
    {
        public InfoTilesView()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
