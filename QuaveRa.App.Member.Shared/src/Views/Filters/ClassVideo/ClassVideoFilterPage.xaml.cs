/*
 * Code-behind for a XAML page based on PgContentPage; its constructor only loads the page's
 * markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Filters.ClassVideo
{
    public partial class ClassVideoFilterPage : PgContentPage
    {
        public ClassVideoFilterPage()
        {
            InitializeComponent();
        }
    }
}
