/*
 * Backs the view shown for neutral snackbars; the constructor only loads its XAML-defined layout.
 */
using QuaveRa.App.Member.Shared.Snackbars.Resources.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Snackbars.ContentViews
{
    public partial class SnackbarNeutral : ContentView
    {
        public SnackbarNeutral()
        {
            InitializeComponent();
        }
    }
}
