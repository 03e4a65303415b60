/*
 * Code-behind for a stack layout whose content is declared in XAML; its constructor does nothing
 * but load that markup.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage.ContentViews
{
    public partial class PersonalTrainingPromoPackagesView : PgStackLayout
    {
        public PersonalTrainingPromoPackagesView()
        {
            // InitializeComponent builds the controls declared in the matching XAML, so any named
            // elements stay null until it has run.
            InitializeComponent();
        }
    }
}
