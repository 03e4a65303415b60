/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in XAML and shown to design-time
 * tooling.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class HeaderView
    {
        public HeaderView()
        {
            // Loads the XAML layout; named child elements stay null until this runs.
            InitializeComponent();
        }
    }
}
