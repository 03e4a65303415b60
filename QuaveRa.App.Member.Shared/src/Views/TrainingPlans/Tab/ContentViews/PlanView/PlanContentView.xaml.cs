/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.PlanView
{
    public partial class PlanContentView : ContentView
    {
        public PlanContentView()
        {
            // Builds the XAML-declared child elements of this view.
            InitializeComponent();
        }
    }
}
