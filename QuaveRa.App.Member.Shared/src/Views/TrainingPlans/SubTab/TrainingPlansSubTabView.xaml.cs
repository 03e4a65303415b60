/*
 * Code-behind for a content view; its only code-side step is loading the layout defined in the
 * paired XAML when the view is constructed.
 */
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.CreatePlanView;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.PlanView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.SubTab
{
    public partial class TrainingPlansSubTabView : ContentView
    {
        public TrainingPlansSubTabView()
        {
            InitializeComponent();
        }
    }
}
