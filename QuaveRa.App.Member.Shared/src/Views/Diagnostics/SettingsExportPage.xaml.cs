using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Diagnostics
{
    public partial class SettingsExportPage : PgContentPage
    {
        /// <summary>
        /// Developer page; the view model is SettingsExportPageViewModel.
        /// </summary>
        public SettingsExportPage()
        {
            InitializeComponent();
        }
    }
}
