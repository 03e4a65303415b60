/*
 * Code-behind for a XAML view whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreJoinEquipmentTile
    {
        public PreJoinEquipmentTile()
        {
            // Builds the controls declared in the XAML half of this partial class.
            InitializeComponent();
        }
    }
}
