/*
 * A compiled-XAML Xamarin.Forms view for a workout that exposes a bindable TappedCommand, so a
 * parent can supply the command its tap handling uses.
 */
using System.Windows.Input;

using QuaveRa.App.Member.Shared.Models.Training;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.PlanView.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutContentView : ContentView
    {
        /// <summary>
        /// Defaults to two-way binding, so a value set inside the view can flow back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(WorkoutContentView), defaultBindingMode: BindingMode.TwoWay);
        public ICommand TappedCommand
        {
            get => (ICommand) GetValue(TappedCommandProperty);
            set
            {
                // Assigning the command already held returns early, with no SetValue or change
                // notification.
                if (Equals(TappedCommand, value)) return;

                SetValue(TappedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds the child elements declared in the paired XAML.
        /// </summary>
        public WorkoutContentView() => InitializeComponent();
    }
}
