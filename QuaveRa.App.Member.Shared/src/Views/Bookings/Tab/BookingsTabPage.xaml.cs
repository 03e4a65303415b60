using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Tab
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingsTabPage : ContentPage
    {
        /// <summary>
        /// Bookings tab: the classes, gym slots and booked sub-tabs, with the saved searches
        /// button in the navigation bar.
        /// </summary>
        public BookingsTabPage() => InitializeComponent();
    }
}
