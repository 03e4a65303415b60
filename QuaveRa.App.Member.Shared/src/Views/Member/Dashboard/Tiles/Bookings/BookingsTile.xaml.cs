/*
 * A ContentView whose only behavior is loading its paired XAML layout when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Bookings {
    public partial class BookingsTile : ContentView {
        public BookingsTile() {
            // Builds the XAML-declared child controls, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
