using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo
{
    /// <summary>
    /// Full-screen video player; the view model is PgVideoPlayerPageViewModel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PgVideoPlayerPage
    {
        public PgVideoPlayerPage()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            // The player view is released when the page goes, as on the audio player page.
            VideoPlayer?.Dispose();

            base.OnDisappearing();
        }
    }
}
