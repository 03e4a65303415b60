/*
 * Code-behind for a XAML page that is compiled at build time; it adds no behaviour beyond loading
 * that markup.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using contentViews = QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Welcome.JoinOrRestart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JoinOrRestartPage : ContentViews.PgContentPage
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML, so any later
        /// constructor code must come after it.
        /// </summary>
        public JoinOrRestartPage() => InitializeComponent();
    }
}
