/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.PopupDialog.ContentViews
{
    public partial class ErrorDialogView : ContentView
    {
        public ErrorDialogView()
        {
            // Builds the child elements declared in the XAML.
            InitializeComponent();
        }
    }
}
