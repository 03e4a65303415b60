using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Diagnostics
{
    public partial class CacheExportPage : PgContentPage
    {
        /// <summary>
        /// Developer page; the view model is CacheExportPageViewModel.
        /// </summary>
        public CacheExportPage()
        {
            InitializeComponent();
        }
    }
}
