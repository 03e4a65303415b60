/*
 * Builds a PgContentPage subclass whose entire content comes from its paired XAML markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Sessions.FAQs
{
    public partial class SessionsHistoryFAQPage : PgContentPage
    {
        public SessionsHistoryFAQPage()
        {
            // Loads the XAML layout; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
