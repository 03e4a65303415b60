/*
 * Xamarin.Forms content view whose code only loads its XAML-declared layout.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities
{
    [DesignTimeVisible(true)]
    public partial class ActivitiesSubTabView : ContentView
    {
        public ActivitiesSubTabView()
        {
            // Without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
