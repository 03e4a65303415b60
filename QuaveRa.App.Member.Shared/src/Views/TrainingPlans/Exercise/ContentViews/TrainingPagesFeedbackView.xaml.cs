/*
 * Xamarin.Forms content view whose layout comes entirely from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews
{
    public partial class TrainingPagesFeedbackView : ContentView
    {
        public TrainingPagesFeedbackView()
        {
            // Builds the XAML-declared elements, so named children exist only after this call.
            InitializeComponent();
        }
    }
}
