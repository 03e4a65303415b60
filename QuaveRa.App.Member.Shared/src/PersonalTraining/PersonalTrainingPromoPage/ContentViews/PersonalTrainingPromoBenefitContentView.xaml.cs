/*
 * Code-behind for a Xamarin.Forms ContentView whose layout is defined in its XAML; the constructor
 * only loads that markup.
 */
using System.CodeDom.Compiler;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage.ContentViews {
	public partial class PersonalTrainingPromoBenefitContentView : ContentView {
		public PersonalTrainingPromoBenefitContentView ()
		{
			// Builds the child elements declared in the XAML; without this call the view renders
			// empty.
			InitializeComponent ();
		}
	}
}
