/*
 * Code-behind for a XAML content view; the constructor only loads its markup through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Common.Controls
{
    public partial class LoadingOverlay : ContentView
    {
        public LoadingOverlay()
        {
            InitializeComponent();
        }
    }
}
