/*
 * Xamarin.Forms content view whose layout and content come from its paired XAML markup.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews
{
    public partial class TrainingPagesBreakdownInstructionsTabView : ContentView
	{
		public TrainingPagesBreakdownInstructionsTabView ()
		{
			// Builds the elements declared in the XAML; without this call the view renders empty.
			InitializeComponent ();
		}
	}
}
