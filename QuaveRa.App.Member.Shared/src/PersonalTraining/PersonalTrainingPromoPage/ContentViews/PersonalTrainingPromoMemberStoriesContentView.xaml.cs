/*
 * Code-behind for a Xamarin.Forms ContentView whose layout comes entirely from its paired XAML
 * markup.
 */
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage.ContentViews
{
	public partial class PersonalTrainingPromoMemberStoriesContentView : ContentView
	{
		public PersonalTrainingPromoMemberStoriesContentView()
		{
			// This builds the XAML-declared children; without it the view renders empty and x:Name
			// fields stay null.
			InitializeComponent();
		}
	}
}
