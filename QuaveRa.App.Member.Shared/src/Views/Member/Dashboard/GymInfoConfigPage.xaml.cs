/*
 * Code-behind for a page deriving from PgContentPage whose constructor only builds its
 * XAML-declared layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard
{
    public partial class GymInfoConfigPage : PgContentPage
    {
        public GymInfoConfigPage()
        {
            InitializeComponent();
        }
    }
}
