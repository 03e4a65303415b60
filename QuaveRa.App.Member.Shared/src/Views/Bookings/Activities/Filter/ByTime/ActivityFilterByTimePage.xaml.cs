/*
 * Code-behind for a XAML page that adds no behaviour beyond loading its layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByTime
{
	public partial class ActivityFilterByTimePage : PgContentPage
	{
		public ActivityFilterByTimePage ()
		{
			// Builds the controls declared in the XAML before the page is used.
			InitializeComponent ();
		}
	}
}
