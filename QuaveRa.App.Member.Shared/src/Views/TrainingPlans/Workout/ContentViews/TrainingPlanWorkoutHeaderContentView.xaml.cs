/*
 * Backs a Xamarin.Forms content view whose layout comes from compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingPlanWorkoutHeaderContentView : ContentView
    {
        public TrainingPlanWorkoutHeaderContentView()
        {
            // Loads the children declared in markup; skipping this call leaves the view empty.
            InitializeComponent();
        }
    }
}
