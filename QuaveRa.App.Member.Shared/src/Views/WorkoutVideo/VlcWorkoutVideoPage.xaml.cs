using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo
{
    /// <summary>
    /// Workout video page played with LibVLC; the view model is VlcWorkoutVideoPageViewModel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VlcWorkoutVideoPage
    {
        public VlcWorkoutVideoPage()
        {
            InitializeComponent();
        }
    }
}
