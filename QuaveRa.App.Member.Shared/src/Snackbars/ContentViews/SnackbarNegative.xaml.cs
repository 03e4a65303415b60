/*
 * Backs the view shown for negative snackbars; the constructor only loads its XAML-defined layout.
 */
using QuaveRa.App.Member.Shared.Snackbars.Resources.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Snackbars.ContentViews
{
    public partial class SnackbarNegative : ContentView
    {
        public SnackbarNegative()
        {
            InitializeComponent();
        }
    }
}
