/*
 * Code-behind for a XAML page whose constructor only builds its markup-defined content.
 */
using System.Runtime.CompilerServices;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ButtonStylesTestPage : PgContentPage
	{		
		public ButtonStylesTestPage()
		{
			// Loads the compiled XAML; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
