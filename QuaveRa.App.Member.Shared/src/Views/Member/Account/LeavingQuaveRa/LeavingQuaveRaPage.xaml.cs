#region

using QuaveRa.App.Member.Shared.Views.ContentViews;

#endregion

namespace QuaveRa.App.Member.Shared.Views.Member.Account.LeavingQuaveRa
{
    public partial class LeavingQuaveRaPage : PgContentPage
    {
        public LeavingQuaveRaPage()
        {
            // Builds the XAML layout, whose bindings expect a LeavingQuaveRaPageViewModel.
            InitializeComponent();
        }
    }
}
