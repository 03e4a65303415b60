/*
 * Code-behind for a XAML page; its constructor only loads the page's markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Welcome.TryFreeOrDayPass
{
    public partial class TryFreeOrDayPassPage : PgContentPage
    {
        public TryFreeOrDayPassPage()
        {
            // Builds the controls declared in the paired XAML, so any use of them must follow.
            InitializeComponent();
        }
    }
}
