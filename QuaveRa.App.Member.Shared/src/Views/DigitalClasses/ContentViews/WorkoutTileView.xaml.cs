/*
 * Presents a workout tile whose two actions, opening the workout and favouriting it, come from
 * bound commands rather than from handlers in the view. Each command property has a change
 * callback that copies the new command onto a child control: the Frame for opening and
 * FavouriteButton for favouriting. The workout id property passes one value to both children as
 * their command parameter. The callbacks need those children to exist before any bound value
 * arrives.
 */
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.DigitalClasses.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutTileView : ContentView
    {
        public WorkoutTileView()
        {
            // This must run before any bound value arrives, because the property-changed callbacks
            // below dereference Frame and FavouriteButton.
            InitializeComponent();
        }

        /// <summary>
        /// XAML bindings call SetValue directly and skip the CLR setters, so this callback, not the
        /// setter, is what forwards the command to the child control.
        /// </summary>
        public static readonly BindableProperty FavouriteWorkoutCommandProperty = BindableProperty.Create(
            nameof(FavouriteWorkoutCommand),
            typeof(ICommand),
            typeof(WorkoutTileView),
            propertyChanged: FavouriteWorkoutCommandPropertyChanged);

        public static readonly BindableProperty OpenWorkoutCommandProperty = BindableProperty.Create(
            nameof(OpenWorkoutCommand),
            typeof(ICommand),
            typeof(WorkoutTileView),
            propertyChanged: OpenWorkoutCommandPropertyChanged);

        public static readonly BindableProperty WorkoutIdParameterProperty = BindableProperty.Create(
            nameof(WorkoutIdParameter),
            typeof(object),
            typeof(WorkoutTileView),
            propertyChanged: WorkoutIdParameterPropertyChanged);

        /// <summary>
        /// This property has no change callback and no explicit default, so it starts as false and
        /// nothing in this class reacts when it changes.
        /// </summary>
        public static readonly BindableProperty IsFavouritesEnabledProperty = BindableProperty.Create(
            nameof(IsFavouritesEnabled),
            typeof(bool),
            typeof(WorkoutTileView));

        public ICommand OpenWorkoutCommand
        {
            get => (ICommand) GetValue(OpenWorkoutCommandProperty);
            set
            {
                // If the same instance is assigned again, the setter returns early, so neither
                // SetValue nor the extra change notification runs.
                if (Equals(OpenWorkoutCommand, value))
                {
                    return;
                }

                SetValue(OpenWorkoutCommandProperty, value);
                OnPropertyChanged(nameof(OpenWorkoutCommand));
            }
        }

        public ICommand FavouriteWorkoutCommand
        {
            get => (ICommand) GetValue(FavouriteWorkoutCommandProperty);
            set
            {
                if (Equals(FavouriteWorkoutCommand, value))
                {
                    return;
                }

                SetValue(FavouriteWorkoutCommandProperty, value);
                OnPropertyChanged(nameof(FavouriteWorkoutCommand));
            }
        }

        public object WorkoutIdParameter
        {
            get => GetValue(WorkoutIdParameterProperty);
            set
            {
                if (Equals(WorkoutIdParameter, value))
                {
                    return;
                }

                SetValue(WorkoutIdParameterProperty, value);
                OnPropertyChanged(nameof(WorkoutIdParameter));
            }
        }

        public bool IsFavouritesEnabled
        {
            get => (bool) GetValue(IsFavouritesEnabledProperty);
            set
            {
                if (IsFavouritesEnabled == value)
                {
                    return;
                }

                SetValue(IsFavouritesEnabledProperty, value);
                OnPropertyChanged(nameof(IsFavouritesEnabled));
            }
        }

        /// <summary>
        /// Only non-null ICommand values are forwarded. After command A is set, setting null leaves
        /// A on the Frame.
        /// </summary>
        private static void OpenWorkoutCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (WorkoutTileView) bindable;
            var command = newvalue as ICommand;
            if (command != null)
            {
                view.Frame.Command = command;
            }
        }

        private static void FavouriteWorkoutCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (WorkoutTileView) bindable;
            var command = newvalue as ICommand;
            if (command != null)
            {
                view.FavouriteButton.Command = command;
            }
        }

        /// <summary>
        /// Unlike the command callbacks, this one also forwards null, so both children share the
        /// same parameter and both commands receive the same workout id.
        /// </summary>
        private static void WorkoutIdParameterPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (WorkoutTileView) bindable;
            view.Frame.CommandParameter = newvalue;
            view.FavouriteButton.CommandParameter = newvalue;
        }
    }
}
