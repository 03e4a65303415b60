/*
 * Code-behind for a Xamarin.Forms content view that only builds its XAML-defined layout.
 */
using QuaveRa.App.Member.Automation.Providers;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public partial class TrainingTile : ContentView
    {
        public TrainingTile()
        {
            InitializeComponent();
        }
    }
}
