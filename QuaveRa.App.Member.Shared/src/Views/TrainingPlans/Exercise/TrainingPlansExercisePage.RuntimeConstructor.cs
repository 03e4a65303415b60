/*
 * Gives the exercise page a parameterless constructor, which builds the page's components through
 * __InitComponentRuntime and runs no other setup of its own.
 */
namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise
{
    using QuaveRa.App.Common.Controls;
    using QuaveRa.App.Member.Shared.Views.ContentViews;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingPlansExercisePage : PgContentPage
    {
        public TrainingPlansExercisePage()
        {
            this.__InitComponentRuntime();
        }
    }
}
