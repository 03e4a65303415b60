/*
 * Xamarin.Forms code-behind whose page layout comes entirely from its paired XAML.
 */
using Xamarin.Forms;
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter
{
    public partial class ActivityFilterPage : PgContentPage
    {
        public ActivityFilterPage()
        {
            // Builds the XAML-defined layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
