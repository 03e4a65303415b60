/*
 * Code-behind for a XAML-defined page based on PgContentPage, with its markup compiled at build
 * time; the constructor only builds the layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Settings;
using QuaveRa.App.Member.Shared.Converters;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Settings.ContentViews;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Settings {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class TrainingPlansSettingsPage : PgContentPage {

        public TrainingPlansSettingsPage () {
            // Builds the element tree from the paired XAML. Fields for named elements stay null
            // until this returns, so constructor code using them must follow this call.
            InitializeComponent ();
        }
    }
}
