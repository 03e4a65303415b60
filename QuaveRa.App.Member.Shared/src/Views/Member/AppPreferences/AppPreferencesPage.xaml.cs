/*
 * Code-behind for a Xamarin.Forms page whose whole layout comes from its paired XAML.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.AppPreferences
{
    public partial class AppPreferencesPage : PgContentPage
    {
        public AppPreferencesPage() : base()
        {
            // Builds the controls declared in the XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
