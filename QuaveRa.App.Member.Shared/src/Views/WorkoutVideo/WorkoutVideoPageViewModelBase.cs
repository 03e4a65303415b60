/*
 * Backs a page that plays a workout video or audio track, filling its bindable properties from a
 * VideoDataUI taken from the navigation parameters or looked up by id through the video service.
 * On initialisation popup messages are turned off and, for items tagged with one of three targets,
 * a viewing timer is started; leaving the page stops that timer and turns popups back on. Closing
 * runs an overridable preparation step before navigating back. Casting on iOS is reported as a
 * tracking event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.DigitalClasses;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.WellKnown;
using Prism.Common;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo
{
    public class WorkoutVideoPageViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Stays null unless an "Orientation" tag parses as a ScreenOrientation; a failed parse
        /// leaves any earlier value in place.
        /// </summary>
        private ScreenOrientation? videoOrientation;
        /// <summary>
        /// Holds whichever data Initialise received last; the timer calls and iOS tracking read it,
        /// and OnNavigatedToAsync throws if it is still null.
        /// </summary>
        private VideoDataUI _videoData;

        private readonly IVideoService _videoService;
        private readonly IAppDeviceService _appDeviceService;

        private string workoutVideoUrl;
        private string categoryImageUrl;
        private string title;
        private string category;
        private bool? isVideo;
        private ICommand closeVideoCommand;

        public ScreenOrientation? VideoOrientation
        {
            get => videoOrientation;
            set => SetProperty(ref videoOrientation, value);
        }

        public string WorkoutVideoUrl
        {
            get => workoutVideoUrl;
            set => SetProperty(ref workoutVideoUrl, value);
        }

        public string CategoryImageUrl
        {
            get => categoryImageUrl;
            set => SetProperty(ref categoryImageUrl, value);
        }

        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        public string Category
        {
            get => category;
            set => SetProperty(ref category, value);
        }

        public bool? IsVideo
        {
            get => isVideo;
            set => SetProperty(ref isVideo, value);
        }

        public ICommand CloseVideoCommand
        {
            get => closeVideoCommand;
            set => SetProperty(ref closeVideoCommand, value);
        }

        public ICommand ExternalPlaybackActivatedCommand { get; }

        public WorkoutVideoPageViewModelBase(IVideoService videoService,
                                             IViewModelBaseServices baseViewModelServices,
                                             IAppDeviceService appDeviceService)
            : base(baseViewModelServices)
        {
            this._videoService = videoService;
            this._appDeviceService = appDeviceService;
            CloseVideoCommand = HandledByPrismAsync(CloseVideoAsync);
            // The hardware back button reuses the close command, so it also runs
            // PrepareToNavigateBackAsync before navigating back.
            OnHardwareBackButton = CloseVideoCommand;

            ExternalPlaybackActivatedCommand = HandledByPrism(OnExternalPlaybackActivated);
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            DisablePopupMessages();

            // Each matching key calls Initialise again, so later sources overwrite earlier ones:
            // "VideoData" replaces "HomeWorkoutData", and otherwise a "MediaId" match replaces it
            // too.
            var obj = parameters["HomeWorkoutData"];
            if (obj is VideoDataUI videoData)
            {
                Initialise(videoData);
            }

            obj = parameters["VideoData"];
            if (obj is VideoDataUI videoDataItem)
            {
                Initialise(videoDataItem);
            }
            else 
            {
                obj = parameters["MediaId"];
                if (obj is string id)
                {
                    // Loads the whole list and compares Id exactly; with no match, _videoData
                    // keeps its earlier value, which may be null.
                    var allWorkouts = await _videoService.GetAllWorkoutsAsync();
                    var selectedVideoData = allWorkouts.FirstOrDefault(x => x.Id == id);
                    if (selectedVideoData != null)
                    {
                        Initialise(selectedVideoData);
                    }
                }
            }

            // Checks the final data after all parameter sources have been applied; null data
            // yields false, so no timer starts.
            if (IsHomeWorkoutVideo(_videoData))
            {
                _videoService.StartVideoViewingTimer(_videoData);
            }
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);
            
            // The parameter name is always "HomeWorkoutData", even when "VideoData" or "MediaId"
            // was the key expected.
            if (_videoData == null)
                throw new ArgumentNullException("HomeWorkoutData", "Video data not provided");
        }

        public override async Task OnNavigatedFromAsync(INavigationParameters parameters)
        {
            // Uses the same tag check as the start call, so a timer started in OnInitializeAsync
            // is stopped here.
            if (IsHomeWorkoutVideo(_videoData))
            {
                _videoService.StopVideoViewingTimer(_videoData);
            }
            await base.OnNavigatedFromAsync(parameters);
            EnablePopupMessages();
        }

        /// <summary>
        /// Completes at once; derived pages override it to do work that must finish before back
        /// navigation.
        /// </summary>
        protected virtual Task PrepareToNavigateBackAsync() => Task.FromResult(0);

        private void Initialise(VideoDataUI videoData)
        {
            // With no Orientation tag the value is null, TryParse returns false and
            // VideoOrientation is left as it was.
            var orientation = videoData.Tags.FirstOrDefault(s => s.Key == "Orientation")?.Value;
            if (Enum.TryParse<ScreenOrientation>(orientation, out var screenOrientation))
            {
                VideoOrientation = screenOrientation;
            }

            this._videoData = videoData;

            TrackingClassName = videoData.Title;

            // The title feeds both the page heading and the bound Title property.
            PageTitle = Title = videoData.Title;
            Category = videoData.Category?.DisplayName;
            WorkoutVideoUrl = videoData.Url;
            // Audio-only items give false, so the view can tell audio from video.
            IsVideo = !videoData.IsAudio;
            CategoryImageUrl = videoData.Category?.DefaultImageUrl;
        }

        private bool IsHomeWorkoutVideo(VideoDataUI videoData) =>
            videoData?.Tags?.Where(t => t.Key == "Target" && (t.Value == "Home Workouts" || t.Value == "Signature Classes" || t.Value == "British Heart Foundation"))?.Any() == true;

        private async Task CloseVideoAsync()
        {
            await PrepareToNavigateBackAsync();
            await OnNavigateBackRequest(default(IParameters));
        }

        private void OnExternalPlaybackActivated()
        {
            // On any other OS this handler does nothing; on iOS it reads _videoData's Id and Title
            // for the event.
            if(_appDeviceService.GetOs() == "iOS")
            {
                var customOptions = new Dictionary<String, String>();
                customOptions["Id"] = _videoData.Id;
                customOptions["Title"] = _videoData.Title;

                TrackingAppCenterService.TrackCustomEvent(WellKnownUserEvents.MediaCastingApple.EventName, customOptions);
            }
        }
    }
}
