/*
 * A Xamarin.Forms view that exposes one bindable ICommand, TappedCommand, which a parent can bind.
 * Its constructor builds the layout defined in the view's XAML.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout.ContentViews
{
    public partial class TrainingPlanExerciseContentView : ContentView
    {
        /// <summary>
        /// The default binding mode is two-way, so a value set on the view also updates the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(TrainingPlanExerciseContentView),
                                    defaultBindingMode: BindingMode.TwoWay);

        public ICommand TappedCommand
        {
            get => (ICommand) GetValue(TappedCommandProperty);
            set
            {
                // Returns early when the new command equals the current one, so no value is stored
                // and no change is raised.
                if (Equals(TappedCommand, value))
                    return;

                SetValue(TappedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public TrainingPlanExerciseContentView()
        {
            InitializeComponent();
        }
    }
}
