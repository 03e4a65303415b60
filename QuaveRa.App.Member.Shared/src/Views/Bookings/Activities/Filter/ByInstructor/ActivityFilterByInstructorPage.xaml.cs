/*
 * Code-behind for the filter-by-instructor page; its constructor only loads the XAML-defined
 * layout through InitializeComponent.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByInstructor
{
    public partial class ActivityFilterByInstructorPage : PgContentPage
    {
        public ActivityFilterByInstructorPage()
        {
            InitializeComponent();
        }
    }
}
