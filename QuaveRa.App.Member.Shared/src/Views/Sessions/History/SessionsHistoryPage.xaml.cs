/*
 * Code-behind for a PgContentPage whose constructor only builds its XAML-declared layout.
 */
namespace QuaveRa.App.Member.Shared.Views.Sessions.History
{
    public partial class SessionsHistoryPage : Views.ContentViews.PgContentPage
    {
        public SessionsHistoryPage()
        {
            InitializeComponent();
        }

    }
}
