/*
 * Code-behind for a Xamarin.Forms content view whose XAML is compiled at build time and loaded on
 * construction.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class AvailableSlotsBannerView : ContentView
    {
        public AvailableSlotsBannerView()
        {
            // Builds the view's elements from its XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
