/*
 * Dashboard tile view whose content comes entirely from its XAML markup.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public partial class DigitalClassesTile : ContentView
    {
        public DigitalClassesTile()
        {
            // Without this call the XAML-declared children are never built.
            InitializeComponent();
        }
    }
}
