/*
 * Code-behind for a XAML-compiled booking group header template that only loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingGroupHeaderTemplate
    {
        public BookingGroupHeaderTemplate()
        {
            InitializeComponent();
        }
    }
}
