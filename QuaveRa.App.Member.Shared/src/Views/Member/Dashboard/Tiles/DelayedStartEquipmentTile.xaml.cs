/*
 * Code-behind for a dashboard tile view whose layout is defined in compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DelayedStartEquipmentTile : ContentView
    {
        public DelayedStartEquipmentTile()
        {
            // Builds the XAML-defined child controls; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
