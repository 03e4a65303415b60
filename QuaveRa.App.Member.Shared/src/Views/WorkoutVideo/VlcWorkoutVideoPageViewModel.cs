using System.Threading.Tasks;
using LibVLCSharp.Shared;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Services.DigitalClasses;
using QuaveRa.App.Member.Shared.Services.MediaPlayers;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo
{
    /// <summary>
    /// Workout video page played with LibVLC: a player is created for the video URL when the page
    /// opens and is stopped and released before the page is left.
    /// </summary>
    public class VlcWorkoutVideoPageViewModel : WorkoutVideoPageViewModelBase
    {
        private readonly IMediaPlayerService _mediaPlayerService;
        private MediaPlayer _mediaPlayer;

        public VlcWorkoutVideoPageViewModel(
            IVideoService videoService,
            IMediaPlayerService mediaPlayerService,
            IViewModelBaseServices baseViewModelServices,
            IAppDeviceService appDeviceService)
            : base(videoService, baseViewModelServices, appDeviceService)
        {
            _mediaPlayerService = mediaPlayerService;
        }

        public MediaPlayer MediaPlayer
        {
            get => _mediaPlayer;
            private set
            {
                if (Equals(_mediaPlayer, value)) return;
                _mediaPlayer = value;
                OnPropertyChanged(nameof(MediaPlayer));
            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // The URL is set by the base class from the video passed in.
            if (!string.IsNullOrEmpty(WorkoutVideoUrl))
            {
                MediaPlayer = _mediaPlayerService.CreateMediaPlayer(WorkoutVideoUrl);
                MediaPlayer.Play();
            }
        }

        protected override async Task PrepareToNavigateBackAsync()
        {
            var player = MediaPlayer;
            if (player != null)
            {
                player.Stop();
                MediaPlayer = null;
                player.Dispose();
            }

            await base.PrepareToNavigateBackAsync();
        }
    }
}
