/*
 * Backs a Xamarin.Forms resource dictionary whose entries are declared in XAML.
 */
namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Results.Templates {
    using Xamarin.Forms;

    public partial class ActivitySearchResultTemplates : global::Xamarin.Forms.ResourceDictionary {

        public ActivitySearchResultTemplates() {
            // Without this call, the entries declared in XAML are never loaded.
            InitializeComponent();
        }
    }
}
