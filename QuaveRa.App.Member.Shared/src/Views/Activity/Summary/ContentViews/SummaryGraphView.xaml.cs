/*
 * Content view with no code-behind logic; its layout is declared in its XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.ContentViews {
	public partial class SummaryGraphView : ContentView {
		public SummaryGraphView() {
			// Builds the XAML-declared children; without this call the view stays empty.
			InitializeComponent();
		}
	}
}
