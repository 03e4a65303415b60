/*
 * Defines a page deriving from PgContentPage whose constructor only initializes its generated
 * components.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Member.GymEntry
{
    public partial class MemberPinPage : PgContentPage
    {
        public MemberPinPage()
        {
            InitializeComponent();
        }
    }
}
