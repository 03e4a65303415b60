/*
 * Code-behind for a XAML page based on PgContentPage; it only loads its markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.PersonalTraining.Pages
{
	public partial class PersonalTrainerDetailsPage : PgContentPage
	{
		/// <summary>
		/// Generated InitializeComponent builds the controls declared in the page's XAML.
		/// </summary>
		public PersonalTrainerDetailsPage() => this.InitializeComponent();
	}
}
