/*
 * Backs a Xamarin.Forms view whose layout is defined in its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymEntry
{
    public partial class PinRevealTile : ContentView
    {
        public PinRevealTile()
        {
            // Loads the XAML layout, so named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
