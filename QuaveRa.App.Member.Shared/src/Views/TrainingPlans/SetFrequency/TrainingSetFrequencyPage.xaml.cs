/*
 * Code-behind for a Xamarin.Forms page with build-time compiled XAML, deriving from PgContentPage;
 * construction only loads its markup.
 */
using QuaveRa.App.Common;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.SetFrequency
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingSetFrequencyPage : PgContentPage
    {
        public TrainingSetFrequencyPage()
        {
            // Builds the controls declared in the XAML, so code using those named elements must
            // run after this call.
            InitializeComponent();
        }
    }
}
