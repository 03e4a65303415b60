/*
 * Code-behind for a content view whose layout is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BringABuddyTile : ContentView
    {
        public BringABuddyTile()
        {
            // Builds the XAML-declared children; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
