/*
 * Profile page code-behind whose constructor only builds the page from its XAML markup.
 */
using QuaveRa.App.Member.Shared.Converters;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.Profile {
    public partial class ProfilePage : PgContentPage {
        public ProfilePage() {
            // Generated from the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
