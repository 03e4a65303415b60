/*
 * Code-behind for a XAML page derived from PgContentPage, whose constructor just loads the markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Welcome.LoginOrGuest
{
    public partial class LoginOrGuestPage : PgContentPage
    {
        public LoginOrGuestPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
