/*
 * Code-behind for a page whose layout is defined in compiled XAML; it adds no logic of its own.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.Filters.Gyms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Filter
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GymSlotFilterPage : PgContentPage
    {
        public GymSlotFilterPage()
        {
            // Builds the controls declared in the paired XAML; without this call the page shows
            // nothing.
            InitializeComponent();
        }
    }
}
