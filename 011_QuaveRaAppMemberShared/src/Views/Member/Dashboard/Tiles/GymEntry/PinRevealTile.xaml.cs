using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymEntry
{
    [XamlFilePath("Views/Member/Dashboard/Tiles/GymEntry/PinRevealTile.xaml")]
    public partial class PinRevealTile : ContentView
    {
        public PinRevealTile()
        {
            // Builds the card from the paired XAML; its compiled bindings expect a
            // PinRevealTileViewModel context.
            InitializeComponent();
        }
    }
}
