/*
 * Dashboard tile view whose layout comes from its paired XAML markup.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public partial class UpgradeToStandardTile : ContentView
    {
        public UpgradeToStandardTile()
        {
            // Builds the XAML-defined children; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
