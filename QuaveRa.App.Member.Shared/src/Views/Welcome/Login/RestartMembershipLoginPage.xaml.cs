/*
 * Code-behind for a Xamarin.Forms page that derives from PgContentPage and only loads its XAML
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login
{
    public partial class RestartMembershipLoginPage : QuaveRa.App.Member.Shared.Views.ContentViews.PgContentPage
    {
        public RestartMembershipLoginPage()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
