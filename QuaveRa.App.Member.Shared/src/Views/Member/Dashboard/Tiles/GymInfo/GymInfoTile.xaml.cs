/*
 * Code-behind for a Xamarin.Forms content view whose visual content comes entirely from its paired
 * XAML.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymInfo
{
    [DesignTimeVisible(true)]
    public partial class GymInfoTile : ContentView
    {
        public GymInfoTile()
        {
            // Builds the children declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
