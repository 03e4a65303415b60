/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in compiled XAML; it adds
 * no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pg = QuaveRa.App.Common.Effects;
using effects = QuaveRa.App.Common.Effects;
using QuaveRa.App.Common.Controls;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.ContentViews
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GymSlotsResultsPanel : ContentView
	{
		public GymSlotsResultsPanel ()
		{
			// Builds the XAML-declared children; named elements are unset until this call runs.
			InitializeComponent ();
		}
    }
}
