/*
 * Code-behind whose constructor loads this view's XAML layout, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PopupDialog.ContentViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AlertDialogView
	{
		public AlertDialogView()
		{
			// Builds the XAML-declared elements; named elements stay null until this runs.
			InitializeComponent();
		}
	}
}
