/*
 * Page code-behind deriving from PgContentPage, whose only logic is loading its paired XAML
 * markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Navigation.NoData
{
    public partial class NoDataPage : PgContentPage
    {
        public NoDataPage()
        {
            // Builds the controls declared in XAML; they stay unset before this call.
            InitializeComponent();
        }
    }
}
