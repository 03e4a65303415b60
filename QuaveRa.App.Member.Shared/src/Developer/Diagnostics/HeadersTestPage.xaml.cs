/*
 * Developer diagnostics page whose constructor just loads its XAML-declared layout.
 */
namespace QuaveRa.App.Member.Shared.Developer.Diagnostics
{
    using Shared.Views.ContentViews;

    public partial class HeadersTestPage : PgContentPage
    {
        public HeadersTestPage()
        {
            // Builds the XAML elements, so it must run before named elements are used.
            this.InitializeComponent();
        }
    }
}
