/*
 * Code-behind for a page whose layout is declared in XAML and compiled at build time; the
 * constructor only loads that layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary

{
    [XamlCompilation ( XamlCompilationOptions.Compile )]
    public partial class SessionSummaryPage : PgContentPage

    {
        public SessionSummaryPage ()
        {
            // Named XAML elements exist only after this call, so any constructor code using them
            // must go below it.
            InitializeComponent ();
        }
    }
}
