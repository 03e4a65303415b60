/*
 * Code-behind for the category filter page; the constructor only builds the XAML-declared view.
 */
namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByCategory
{
    public partial class ActivityFilterByCategoryPage
    {
        public ActivityFilterByCategoryPage()
        {
            InitializeComponent();
        }
    }
}
