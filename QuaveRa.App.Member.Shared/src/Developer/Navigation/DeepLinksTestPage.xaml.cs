/*
 * Defines a developer page whose constructor only builds its markup-declared controls.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Developer.Navigation
{
    public partial class DeepLinksTestPage : PgContentPage
    {
        public DeepLinksTestPage()
        {
            // Without this call, the page shows none of its markup content.
            InitializeComponent();
        }
    }
}
