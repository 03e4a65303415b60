/*
 * Code-behind for a XAML-defined header view; the constructor only builds its markup.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout.ContentViews
{
    public partial class TrainingIndividualWorkoutHeaderContentView
    {
        public TrainingIndividualWorkoutHeaderContentView()
        {
            // Creates the elements declared in the paired XAML; they are unusable before this
            // call.
            InitializeComponent();
        }
    }
}
