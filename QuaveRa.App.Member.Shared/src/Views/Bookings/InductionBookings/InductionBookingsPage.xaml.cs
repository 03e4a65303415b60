/*
 * Code-behind for the induction bookings page; it only builds the XAML-defined component tree.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Bookings.InductionBookings
{
    public partial class InductionBookingsPage : PgContentPage
    {
        public InductionBookingsPage()
        {
            InitializeComponent();
        }
    }
}
