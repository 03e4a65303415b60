using QuaveRa.App.Member.Shared.Services.DigitalClasses;
using QuaveRa.App.Member.Shared.Services.MediaPlayers;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo
{
    /// <summary>
    /// Video player page (classes, intro and equipment videos). It resolves the video from the
    /// navigation parameters and plays it through the media manager exactly as the audio player
    /// page does; only its page shows the picture.
    /// </summary>
    public class PgVideoPlayerPageViewModel : XamarinMediaManagerPageViewModel
    {
        public PgVideoPlayerPageViewModel(
            IVideoService videoService,
            IBackgroundAudioPlayerService mediaPlayerService,
            IViewModelBaseServices baseViewModelServices,
            IAppDeviceService appDeviceService)
            : base(videoService, mediaPlayerService, baseViewModelServices, appDeviceService)
        {
        }
    }
}
