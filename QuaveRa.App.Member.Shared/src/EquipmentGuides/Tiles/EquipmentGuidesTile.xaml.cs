/*
 * Code-behind for a view whose layout is declared in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquipmentGuidesTile : ContentView
    {
        public EquipmentGuidesTile()
        {
            // Builds the child views declared in the paired XAML; without this call the tile shows
            // nothing.
            InitializeComponent();
        }
    }
}
