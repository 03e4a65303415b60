/*
 * Code-behind for a page whose layout is defined in build-time-compiled XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Favourites
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ActivitySearchFavouritesPage
	{
		public ActivitySearchFavouritesPage()
		{
			// Builds the XAML-declared elements; named elements are null until this runs.
			InitializeComponent();
		}
	}
}
