/*
 * Backs a Xamarin.Forms content view, building its XAML-declared layout when constructed.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Views.Bookings.Booked.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked
{
	public partial class BookedSubTabView : ContentView
	{
		public BookedSubTabView()
		{
			// Elements named in the XAML stay null until this call finishes, so code using them
			// must follow it.
			InitializeComponent();
		}
	}
}
