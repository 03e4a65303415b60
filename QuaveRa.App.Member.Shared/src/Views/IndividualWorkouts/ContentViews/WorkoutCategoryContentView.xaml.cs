/*
 * A reusable Xamarin.Forms content view, with compiled XAML, that exposes a bindable command
 * property for category taps, so a containing page can supply the handler by binding or
 * assignment.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class WorkoutCategoryContentView : ContentView
    {
        /// <summary>
        /// Registered as two-way with a null default, so the getter returns null until a binding or
        /// assignment supplies a command.
        /// </summary>
        public static readonly BindableProperty CategoryTappedCommandProperty
            = BindableProperty.Create(
                nameof(CategoryTappedCommand),
                typeof(ICommand),
                typeof(WorkoutCategoryContentView),
                null,
                BindingMode.TwoWay);

        public ICommand CategoryTappedCommand
        {
            get => (ICommand)GetValue(CategoryTappedCommandProperty);
            set
            {
                // Skips the write and the extra change notification when the same command is
                // assigned again.
                if (!Equals(CategoryTappedCommand, value))
                {
                    SetValue(CategoryTappedCommandProperty, value);
                    OnPropertyChanged(nameof(CategoryTappedCommand));
                }
            }
        }

        public WorkoutCategoryContentView()
        {
            // Loads the compiled XAML for this view.
            InitializeComponent();
        }
    }
}
