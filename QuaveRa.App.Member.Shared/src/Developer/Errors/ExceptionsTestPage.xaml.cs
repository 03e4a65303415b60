/*
 * Code-behind for a developer page that shows exceptions for testing, and it only builds its
 * XAML-defined layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.Errors
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExceptionsTestPage : PgContentPage
	{
		/// <inheritdoc />
		public ExceptionsTestPage()
		{
			InitializeComponent();
		}
	}
}
