/*
 * Code-behind for a Xamarin.Forms content view whose XAML layout is compiled at build time.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Overview.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionSummaryView : ContentView
    {
        /// <summary>
        /// InitializeComponent builds the XAML-defined child elements; without it the view stays
        /// empty.
        /// </summary>
        public SessionSummaryView() => InitializeComponent();
    }
}
