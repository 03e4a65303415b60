/*
 * Drives audio for a workout video page through a background audio player service. On
 * initialization the base setup runs first, and only then are Title, Category and WorkoutVideoUrl
 * passed on to initialize the service and start playback. Status events from the player switch a
 * loading flag for the view. Before navigating back, playback is stopped and the player is closed.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Services.DigitalClasses;
using QuaveRa.App.Member.Shared.Services.MediaPlayers;
using QuaveRa.App.Member.Shared.Services.Platform;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo
{
    public class XamarinMediaManagerPageViewModel : WorkoutVideoPageViewModelBase
    {
        private readonly IBackgroundAudioPlayerService _baseFlowAudioPlayerService;

		#region Properties

        private bool _isLoadingAudio;
        public bool IsLoadingAudio
        {
            get => _isLoadingAudio;
            set
            {
	            // Returning early on an equal value means repeated status events raise no extra
	            // change notifications.
	            if (_isLoadingAudio == value)
		            return;

	            _isLoadingAudio = value;
	            OnPropertyChanged(nameof(IsLoadingAudio));
            }
        }

		#endregion

        #region Constructors
        public XamarinMediaManagerPageViewModel(
            IVideoService videoService,
			IBackgroundAudioPlayerService baseFlowAudioPlayerService,
			IViewModelBaseServices baseViewModelServices, IAppDeviceService appDeviceService)
            : base(videoService, baseViewModelServices, appDeviceService)
        {
	        _baseFlowAudioPlayerService = baseFlowAudioPlayerService;

			SubscribeToEvent<BgAudioPlayerEvent, BgAudioPlayerStatus>(HandleBgAudioPlayerStatusChanged);
        }

        #endregion

        #region Base Overrides

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            await _baseFlowAudioPlayerService.InitializeAsync(Title, Category);
            await _baseFlowAudioPlayerService.PlayAsync(WorkoutVideoUrl, false, true);
        }

        #endregion

        #region Event Handlers

		private Task HandleBgAudioPlayerStatusChanged(BgAudioPlayerStatus status)
		{
			// Buffering and Loading both set the loading state and only Playing clears it, so any
			// other status leaves the flag unchanged.
			switch (status)
			{
				case BgAudioPlayerStatus.Buffering:
				case BgAudioPlayerStatus.Loading:
					IsLoadingAudio = true;

					break;
				case BgAudioPlayerStatus.Playing:
					IsLoadingAudio = false;
					break;
			}

            return Task.CompletedTask;
		}

        #endregion

		#region Methods
		protected override async Task PrepareToNavigateBackAsync()
		{
			// Playback is stopped before the player is closed, and both finish before the base
			// navigation preparation runs.
			await _baseFlowAudioPlayerService.StopAsync();
			await _baseFlowAudioPlayerService.CloseAsync();
			await base.PrepareToNavigateBackAsync();
		}

		#endregion
    }
}
