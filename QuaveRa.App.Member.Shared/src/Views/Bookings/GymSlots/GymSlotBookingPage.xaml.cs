using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots
{
    public partial class GymSlotBookingPage : Views.ContentViews.PgContentPage
    {
        /// <summary>
        /// InitializeComponent builds the XAML, including the TitleBar that TitleBarView
        /// references.
        /// </summary>
        public GymSlotBookingPage() => InitializeComponent();
    }
}
