/*
 * Code-behind page that only loads its XAML-declared UI.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership
{
    public partial class GymMembershipPage : PgContentPage
    {
        public GymMembershipPage()
        {
            // Without this call, the declared controls are never created.
            InitializeComponent();
        }
    }
}
