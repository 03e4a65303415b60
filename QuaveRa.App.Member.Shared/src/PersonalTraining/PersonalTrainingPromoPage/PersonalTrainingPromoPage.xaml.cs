/*
 * Code-behind for a XAML-defined page built on PgContentPage; it only loads its markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage
{
    public partial class PersonalTrainingPromoPage : PgContentPage
    {
        public PersonalTrainingPromoPage()
        {
            // Builds the XAML-declared controls; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
