/*
 * Code-behind for a compiled XAML page based on PgContentPage, whose constructor only loads the
 * page's markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BlankSurveyPage : PgContentPage
    {
		public BlankSurveyPage ()
		{
			// Builds the view tree declared in XAML, so named elements are null until this call
			// returns.
			InitializeComponent ();
		}
    }
}
