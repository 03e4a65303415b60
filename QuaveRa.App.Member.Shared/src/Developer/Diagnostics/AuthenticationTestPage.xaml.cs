/*
 * A page whose only behavior is loading its XAML layout.
 */
namespace QuaveRa.App.Member.Shared.Developer.Diagnostics
{
    using Views.ContentViews;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class AuthenticationTestPage : PgContentPage
    {
        public AuthenticationTestPage()
        {
            // Builds the page's elements from its XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
