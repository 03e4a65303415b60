/*
 * Code-behind for a content view that only loads its XAML-defined layout.
 */
using XF = Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Snackbars.ContentViews
{
    public partial class SnackbarPositive : XF.ContentView
    {
        public SnackbarPositive()
        {
            this.InitializeComponent();
        }
    }
}
