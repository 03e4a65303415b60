/*
 * Code-behind for a Xamarin.Forms XAML page; its markup is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StreaksMilestonePage
	{
		public StreaksMilestonePage ()
		{
			// Builds the XAML-declared controls; named elements are null until this runs.
			InitializeComponent ();
		}
	}
}
