/*
 * Code-behind for a Xamarin.Forms content view whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingWorkoutInfoContentView
    {
        public TrainingWorkoutInfoContentView()
        {
            // Builds the view's elements from its XAML markup; skipping it leaves the view empty.
            InitializeComponent();
        }
    }
}
