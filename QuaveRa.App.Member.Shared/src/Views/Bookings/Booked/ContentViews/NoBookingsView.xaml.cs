/*
 * Xamarin.Forms content view whose layout is defined in its XAML; this code-behind only constructs
 * it.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class NoBookingsView : ContentView
    {
        public NoBookingsView()
        {
            // Builds the XAML-declared children; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
