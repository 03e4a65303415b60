/*
 * A XAML-compiled page deriving from PgContentPage that adds no logic beyond loading its markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PersonalTraining.TestPages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonalTrainerProfileTestPage : PgContentPage {
        public PersonalTrainerProfileTestPage() {
            // Builds the controls declared in this page's XAML; named elements stay null until it
            // runs.
            InitializeComponent();
        }
    }
}
