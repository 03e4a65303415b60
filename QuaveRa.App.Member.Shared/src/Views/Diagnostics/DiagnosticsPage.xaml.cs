using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Diagnostics
{
    public partial class DiagnosticsPage : PgContentPage
    {
        /// <summary>
        /// Developer page; the view model is DiagnosticsPageViewModel.
        /// </summary>
        public DiagnosticsPage()
        {
            InitializeComponent();
        }
    }
}
