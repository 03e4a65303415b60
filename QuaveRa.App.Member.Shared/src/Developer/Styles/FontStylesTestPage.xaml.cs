/*
 * Code-behind for a page built entirely from its XAML markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Developer.Styles {
    public partial class FontStylesTestPage : PgContentPage {
        public FontStylesTestPage() {
            // Without this call, the XAML-defined content is never created.
            this.InitializeComponent();
        }
    }
}
