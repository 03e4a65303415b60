/*
 * Xamarin.Forms page built on PgContentPage, its layout defined in XAML compiled at build time.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PersonalTraining.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonalTrainerListPage : PgContentPage
    {
        /// <summary>
        /// InitializeComponent builds the XAML-defined content; without it the page shows nothing.
        /// </summary>
        public PersonalTrainerListPage() => InitializeComponent();
    }
}
