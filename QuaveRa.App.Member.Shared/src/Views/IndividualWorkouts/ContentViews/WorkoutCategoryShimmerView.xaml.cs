/*
 * Code-behind for a XAML view, compiled ahead of time and loaded when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts.ContentViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WorkoutCategoryShimmerView
	{
		public WorkoutCategoryShimmerView()
		{
			// Builds the elements declared in the XAML markup for this view.
			InitializeComponent();
		}
	}
}
