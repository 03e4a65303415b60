/*
 * Code-behind for a compiled XAML view that exposes a bindable WorkoutTappedCommand property for a
 * parent to bind.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.PlanView.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeeklyContentView
    {
        /// <summary>
        /// No default value is given, so the command stays null until a binding or setter supplies
        /// one.
        /// </summary>
        public static readonly BindableProperty WorkoutTappedCommandProperty =
            BindableProperty.Create
                (nameof(WorkoutTappedCommand), typeof(ICommand), typeof(WeeklyContentView));

        public ICommand WorkoutTappedCommand
        {
            get => (ICommand) GetValue(WorkoutTappedCommandProperty);
            set
            {
                // Assigning the same command again skips both the write and the change
                // notification.
                if(Equals(WorkoutTappedCommand, value)) return;
                
                SetValue(WorkoutTappedCommandProperty, value);
                OnPropertyChanged(nameof(WorkoutTappedCommand));
            }
        }
        
        public WeeklyContentView() => 
            InitializeComponent();
    }
}
