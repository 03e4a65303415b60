/*
 * Xamarin.Forms content view whose layout is defined in its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews
{
    public partial class TrainingPauseContentView : ContentView
    {
        /// <summary>
        /// InitializeComponent loads that XAML; without it the view has no children.
        /// </summary>
        public TrainingPauseContentView() => InitializeComponent();
    }
}
