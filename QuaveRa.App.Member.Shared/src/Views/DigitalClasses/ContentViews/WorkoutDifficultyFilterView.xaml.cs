/*
 * Shows or hides workout difficulty filter buttons based on the bound difficulty list. Assigning
 * VideoDifficulties triggers the static change callback, which resizes the container and sets each
 * button's visibility from the list's contents.
 */
using QuaveRa.App.Member.Shared.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.DigitalClasses.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class WorkoutDifficultyFilterView : ContentView
    {
        public static readonly BindableProperty VideoDifficultiesProperty = BindableProperty.Create(nameof(VideoDifficulties), typeof(List<WorkoutDifficulty>), typeof(WorkoutDifficultyFilterView), default(List<WorkoutDifficulty>), BindingMode.OneWay, null, VideoDifficultiesPropertyChanged);

        public List<WorkoutDifficulty> VideoDifficulties
        {
            get => (List<WorkoutDifficulty>)GetValue(VideoDifficultiesProperty);
            set
            {
                // Equals compares list references here, so reassigning the same list instance,
                // even after changing its contents, returns early and leaves the buttons as they
                // were.
                if (Equals(VideoDifficulties, value))
                {
                    return;
                }

                SetValue(VideoDifficultiesProperty, value);
                OnPropertyChanged();
            }
        }

        public WorkoutDifficultyFilterView()
        {
            InitializeComponent();
        }

        private static void VideoDifficultiesPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // The cast holds because the property is registered with this view as its declaring
            // type.
            var view = (WorkoutDifficultyFilterView)bindable;
            // A null value leaves the container and buttons as they were.
            if (newvalue is List<WorkoutDifficulty> difficulties)
            {
                // A single difficulty offers no choice, so the container is hidden and collapsed
                // to zero height. An empty list goes to the else branch, which shows the container
                // with all three buttons hidden.
                if (difficulties.Count == 1)
                {
                    view.DifficultyContainer.IsVisible = false;
                    view.DifficultyContainer.HeightRequest = 0;
                }
                else
                {
                    view.DifficultyContainer.IsVisible = true;
                    view.DifficultyContainer.HeightRequest = 32;
                    // For example, [Beginner, Advanced] shows the Beginner and Advanced buttons
                    // and hides Intermediate.
                    view.BeginnerBtn.IsVisible = difficulties.Any(a => a == WorkoutDifficulty.Beginner);
                    view.IntermediateBtn.IsVisible = difficulties.Any(a => a == WorkoutDifficulty.Intermediate);
                    view.AdvancedBtn.IsVisible = difficulties.Any(a => a == WorkoutDifficulty.Advanced);
                }
            }
        }
    }
}
