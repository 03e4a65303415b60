/*
 * Page code-behind whose constructor builds the content declared in its XAML markup.
 */
#pragma warning disable 1591

namespace QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage {
	
	public partial class WelcomePage : global::QuaveRa.App.Member.Shared.Views.ContentViews.PgContentPage {
		
		public WelcomePage() {
			// Loads the XAML layout; the page is empty without this call.
			this.InitializeComponent();
		}
	}
}
