/*
 * Code-behind for a Xamarin.Forms page whose constructor builds its layout from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.AboutYou
{
	public partial class TrainingAboutYouPage : global::QuaveRa.App.Member.Shared.Views.ContentViews.PgContentPage
	{
		public TrainingAboutYouPage ()
		{
			// Loads the XAML-declared controls; they are unavailable until this returns.
			InitializeComponent ();
		}
	}
}
