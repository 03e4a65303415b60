/*
 * Xamarin.Forms header view whose layout comes entirely from its paired XAML, loaded on
 * construction.
 */
namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews {
    public partial class TrainingPagesExercisePageHeader : global::Xamarin.Forms.ContentView {
        public TrainingPagesExercisePageHeader() {
            InitializeComponent();
        }
    }
}
