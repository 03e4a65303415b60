using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.ContentViews
{
    /// <summary>
    /// Tag that shows the experience level of a training plan; hidden while no level is set.
    /// </summary>
    public partial class ExperienceContentView : ContentView
    {
        public static readonly BindableProperty ExperienceProperty = BindableProperty.Create(nameof(Experience), typeof(string), typeof(ExperienceContentView),
            propertyChanged: (bindable, oldValue, newValue) => ((ExperienceContentView)bindable).OnPropertyChanged(nameof(HasExperience)));

        public ExperienceContentView()
        {
            InitializeComponent();
        }

        public string Experience { get => (string)GetValue(ExperienceProperty); set => SetValue(ExperienceProperty, value); }

        public bool HasExperience => !string.IsNullOrEmpty(Experience);
    }
}
