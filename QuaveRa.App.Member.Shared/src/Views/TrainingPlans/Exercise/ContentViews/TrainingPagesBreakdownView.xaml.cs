/*
 * Code-behind for a content view whose XAML is compiled at build time and loaded when constructed.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingPagesBreakdownView
    {
        public TrainingPagesBreakdownView()
        {
            // Builds the child elements from the XAML; named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
