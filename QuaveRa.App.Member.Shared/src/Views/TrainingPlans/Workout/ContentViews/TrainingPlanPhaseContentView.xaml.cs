/*
 * A view whose single bindable command, ExerciseSelectedCommand, lets a parent page supply an
 * ICommand through a binding; the constructor loads the XAML layout.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout.ContentViews
{
    public partial class TrainingPlanPhaseContentView : ContentView
    {
        /// <summary>
        /// No default value is given, so the command stays null until something binds or assigns
        /// it.
        /// </summary>
        public static readonly BindableProperty ExerciseSelectedCommandProperty = BindableProperty.Create(nameof(ExerciseSelectedCommand), typeof(ICommand), typeof(TrainingPlanPhaseContentView));

        public ICommand ExerciseSelectedCommand
        {
            get => (ICommand) GetValue(ExerciseSelectedCommandProperty);
            set
            {
                // Reassigning the same command returns early, so SetValue and the notification are
                // skipped.
                if (Equals(ExerciseSelectedCommand, value))
                {
                    return;
                }

                SetValue(ExerciseSelectedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public TrainingPlanPhaseContentView()
        {
            InitializeComponent();
        }
    }
}
