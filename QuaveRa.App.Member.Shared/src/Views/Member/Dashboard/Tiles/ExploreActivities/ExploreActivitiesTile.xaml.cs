/*
 * Code-behind for a Xamarin.Forms view whose content is declared in its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreActivities
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExploreActivitiesTile : ContentView
    {
        public ExploreActivitiesTile()
        {
            // Builds the XAML-declared children; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
