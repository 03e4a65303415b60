using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews
{
    /// <summary>
    /// Guide tab of the exercise page: shows the exercise's instructions from the page's view
    /// model (TrainingPlansExercisePageViewModel.Instructions).
    /// </summary>
    public partial class TrainingPagesInstructionsView : ContentView
    {
        public TrainingPagesInstructionsView()
        {
            InitializeComponent();
        }
    }
}
