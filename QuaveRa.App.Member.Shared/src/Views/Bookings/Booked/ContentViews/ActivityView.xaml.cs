/*
 * Code-behind for a Xamarin.Forms view whose layout comes entirely from its XAML markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class ActivityView : ContentView
    {
        public ActivityView() 
        { 
            // Loads the XAML-declared child elements, so named elements stay unset until this call
            // runs.
            InitializeComponent(); 
        }
    }
}
