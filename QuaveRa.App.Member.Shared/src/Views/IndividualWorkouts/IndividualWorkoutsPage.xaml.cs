/*
 * Code-behind for a XAML page compiled ahead of time, whose constructor only loads the markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IndividualWorkoutsPage : PgContentPage
    {
        public IndividualWorkoutsPage()
        {
            // Builds the controls declared in the paired XAML; fields for named elements stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
