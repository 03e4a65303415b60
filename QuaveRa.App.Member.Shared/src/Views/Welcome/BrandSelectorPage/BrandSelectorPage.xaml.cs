/*
 * Code-behind for a XAML page built on PgContentPage, adding no behaviour of its own.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Welcome.BrandSelectorPage
{
    public partial class BrandSelectorPage : PgContentPage
    {
        /// <summary>
        /// InitializeComponent builds the page's controls from the matching XAML markup.
        /// </summary>
        public BrandSelectorPage() => InitializeComponent();
    }
}
