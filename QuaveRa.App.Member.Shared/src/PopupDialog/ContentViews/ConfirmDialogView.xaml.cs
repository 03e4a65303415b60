/*
 * Code-behind whose constructor builds the view's XAML-compiled layout.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PopupDialog.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmDialogView
    {
        public ConfirmDialogView()
        {
            // Builds the XAML-defined elements; named element fields stay null until this runs.
            InitializeComponent();
        }
    }
}
