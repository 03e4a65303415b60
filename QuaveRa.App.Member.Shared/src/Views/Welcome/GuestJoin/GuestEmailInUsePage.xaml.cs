/*
 * Xamarin.Forms page code-behind whose layout comes entirely from its XAML.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin
{
	public partial class GuestEmailInUsePage : PgContentPage
	{
		public GuestEmailInUsePage()
		{
			// Builds the controls declared in the paired XAML.
			InitializeComponent();
		}
	}
}
