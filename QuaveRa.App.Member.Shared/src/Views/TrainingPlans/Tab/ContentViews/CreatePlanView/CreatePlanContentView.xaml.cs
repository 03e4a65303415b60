/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in its paired XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.CreatePlanView
{
    public partial class CreatePlanContentView : ContentView
    {
        public CreatePlanContentView()
        {
            // Builds the XAML layout; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
