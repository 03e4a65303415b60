/*
 * A dashboard tile that introduces activities with a video. Loading runs in the background: it
 * reads the onboarding details and cached resource metadata, fills the still image, video URL and
 * watched flag, and records the first time the tile was shown. Tapping the tile opens a modal
 * video player with that URL, then stores the first watch time. If the last load found the video
 * unwatched, the tap also publishes a dashboard update event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Onboarding;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.Training.Api.Gateway;
using Prism.Navigation;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    [ResourceClass(Category = "OnboardingDiscoverClassesTileText")]
    public class OnboardingDiscoverActivitiesTileViewModel : TileViewModelBase
    {
        /// <summary>
        /// Passed as the video Id in the player navigation data.
        /// </summary>
        private const string VideoId = "OnboardingDiscoverClassesVideo";

        private readonly IOnboardingService _onboardingService;
        private readonly IDateProvider _dateProvider;
        private readonly ICachedResourcesClient _resourcesClient;

        /// <summary>
        /// Stays null until a load finishes, so a tap before then passes a null URL. After a load
        /// it is never null, because a missing URL becomes an empty string.
        /// </summary>
        private string _videoSource = null;

        public string ImageSource { get; private set; }

        public bool VideoWatched { get; private set; }

        [ResourceString]
        private readonly string _title = null;

        #region Constructors

        public OnboardingDiscoverActivitiesTileViewModel(IViewModelBaseServices baseViewModelServices,
            IOnboardingService onboardingService, IDateProvider dateProvider, ICachedResourcesClient cachedResourcesClient) : base(baseViewModelServices)
        {
            _onboardingService = onboardingService;
            _dateProvider = dateProvider;
            _resourcesClient = cachedResourcesClient;
        }

        #endregion

        #region BaseViewModel Methods

        protected override Task OnLoadDataAsync()
        {
            // The work is handed off without awaiting, so this method returns at once and the
            // properties are filled later, off the caller's thread.
            FireAndForgetStatusHelper.Run(OnLoadDataInternalAsync());
            return Task.CompletedTask;
        }

        private Task OnLoadDataInternalAsync()
        {
            return Task.Run(async () =>
            {
                // Details are fetched before the metadata, and the shown time is written only
                // after both have been read.
                var onboardingDetails = await _onboardingService.GetDetailsAsync(false);
                var resources = await _resourcesClient.MetadataAsync();

                ImageSource = resources?.Onboarding?.DiscoverClasses.IntroVideoStillImageUrl;
                _videoSource = resources?.Onboarding?.DiscoverClasses.IntroVideoUrl ?? "";
                VideoWatched = onboardingDetails.DiscoverClassesVideo.HasWatched;

                await UpdateTileSeen();
            });
        }

        /// <summary>
        /// A refresh repeats the whole background load, including the shown-time update, which
        /// keeps any existing value.
        /// </summary>
        protected override Task OnRefreshDataAsync()
        {
            return OnLoadDataAsync();
        }

        #endregion

        #region Base TileViewModel Methods

        internal override async Task TileTappedAsync(object isAutoNavigate)
        {
            // The player receives the video under the key "HomeWorkoutData", tagged to play in
            // landscape.
            var navParams = new NavigationParameters
            {
                {
                    "HomeWorkoutData",
                    new VideoDataUI
                    {
                        Url = _videoSource,
                        Id = VideoId,
                        Title = _title,
                        Tags = new List<TagKeyValue>
                        {
                            new TagKeyValue
                            {
                                Key = "Orientation",
                                Value = "Landscape"
                            }
                        }
                    }
                }
            };

            await OnNavigateModalRequest("PgVideoPlayerPage", navParams);

            // Runs only after the navigation request's task completes, so the watch time is stored
            // after the player is opened.
            await UpdateVideoWatched();
        }

        #endregion

        #region Helpers

        private async Task UpdateVideoWatched()
        {
            await _onboardingService.UpdateDetailsAsync(details =>
            {
                // Only the first watch is stamped; later taps keep the earlier time.
                if (!details.DiscoverClassesVideo.Watched.HasValue)
                {
                    details.DiscoverClassesVideo.Watched = _dateProvider.GetCurrentBusinessDateTime().ToZonedDateTime();
                }
            });

            // Uses the flag from the most recent load, which this method never changes, so every
            // tap publishes until a later load sees the video as watched.
            if (!VideoWatched)
            {
                EventAggregator.GetEvent<DashboardUpdatedEvent>().Publish();
            }
        }

        private Task UpdateTileSeen() =>
            _onboardingService.UpdateDetailsAsync(details =>
            {
                // Like the watch time, the shown time is written once and then kept.
                if (!details.DiscoverClassesVideo.Shown.HasValue)
                {
                    details.DiscoverClassesVideo.Shown = _dateProvider.GetCurrentBusinessDateTime().ToZonedDateTime();
                }
            });

        #endregion
    }
}
