/*
 * Backs a XAML-defined view with three bindable properties: a command for tapping a workout, a
 * command for tapping its favourite control, and a flag for enabling favourites. Each value is
 * stored through its static BindableProperty, so a parent page can bind to it, and each CLR
 * property only reads and writes that store.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IndividualWorkoutContentView
    {
        /// <summary>
        /// Registered without a default value, so an unset command reads as null.
        /// </summary>
        public static readonly BindableProperty WorkoutTappedCommandProperty =
            BindableProperty.Create(
                nameof(WorkoutTappedCommand),
                typeof(ICommand),
                typeof(IndividualWorkoutContentView));

        public static readonly BindableProperty FavouriteTappedCommandProperty =
            BindableProperty.Create(
                nameof(FavouriteTappedCommand),
                typeof(ICommand),
                typeof(IndividualWorkoutContentView));

        /// <summary>
        /// No default value is given, so the flag reads false until it is set.
        /// </summary>
        public static readonly BindableProperty IsFavouritesEnabledProperty =
            BindableProperty.Create(
                nameof(IsFavouritesEnabled),
                typeof(bool),
                typeof(IndividualWorkoutContentView));

        /// <summary>
        /// InitializeComponent loads the compiled XAML, so the markup's elements exist only after
        /// it has run.
        /// </summary>
        public IndividualWorkoutContentView() =>
            InitializeComponent();

        public ICommand WorkoutTappedCommand
        {
            get => (ICommand)GetValue(WorkoutTappedCommandProperty);
            // XAML bindings call SetValue on the bindable property directly, so this setter's
            // equality check and notification run only when code assigns the property.
            set
            {
                if (Equals(WorkoutTappedCommand, value)) return;
                SetValue(WorkoutTappedCommandProperty, value);
                OnPropertyChanged(nameof(WorkoutTappedCommand));
            }
        }

        public ICommand FavouriteTappedCommand
        {
            get => (ICommand)GetValue(FavouriteTappedCommandProperty);
            set
            {
                if (Equals(FavouriteTappedCommand, value)) return;
                SetValue(FavouriteTappedCommandProperty, value);
                OnPropertyChanged(nameof(FavouriteTappedCommand));
            }
        }

        public bool IsFavouritesEnabled
        {
            get => (bool)GetValue(IsFavouritesEnabledProperty);
            set
            {
                // Assigning the current value returns early, so setting false before any other
                // value has been set does nothing.
                if (IsFavouritesEnabled == value) return;
                SetValue(IsFavouritesEnabledProperty, value);
                OnPropertyChanged(nameof(IsFavouritesEnabled));
            }
        }
    }
}
