/*
 * Xamarin.Forms content view whose layout comes from its paired XAML markup; this code only loads
 * that layout.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots
{
    [DesignTimeVisible(true)]
	public partial class GymSlotsSubTabView : ContentView
    {
        public GymSlotsSubTabView()
        {
            // Builds the XAML-declared elements; named elements stay null until this call returns.
            InitializeComponent();
        }
	}
}
