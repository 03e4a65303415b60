/*
 * Xamarin.Forms content view for a cancelled booked activity, with its layout declared in XAML.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class CancelledActivityView : ContentView
    {
        public CancelledActivityView()
        {
            // Loads the XAML layout; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
