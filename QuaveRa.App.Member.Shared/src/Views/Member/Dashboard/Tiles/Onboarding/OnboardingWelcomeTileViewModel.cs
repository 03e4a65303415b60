/*
 * Drives the onboarding welcome tile on the dashboard. Loading gathers member details, resource
 * metadata and onboarding details, then fills the greeting, still image and watched flag and
 * records when the tile was first shown. The load runs detached through FireAndForgetStatusHelper,
 * so the returned task completes at once, and a refresh simply reruns the load. Tapping opens the
 * video player modal with the stored video URL, then records the first watch time and may publish
 * a dashboard update.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using Prism.Navigation;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    [ResourceClass(Category = "OnboardingWelcomeTileText")]
    public class OnboardingWelcomeTileViewModel : TileViewModelBase
    {
        /// <summary>
        /// Fixed identifier sent as the video Id in the navigation parameters.
        /// </summary>
        private const string VideoId = "OnboardingWelcomeVideo";
        
        private readonly IOnboardingService _onboardingService;
        private readonly ICachedMemberClient _memberClient;
        private readonly IDateProvider _dateProvider;
        private readonly ICachedResourcesClient _resourcesClient;

        private string _imageSource;
        public string ImageSource
        {
            get => _imageSource;
            private set
            {
                // Equal values return early, so OnPropertyChanged fires only on a real change; the
                // same pattern guards the other two properties.
                if (value == _imageSource) return;
                _imageSource = value;
                OnPropertyChanged();
            }
        }

        private string _salutationText;
        public string SalutationText
        {
            get => _salutationText;
            private set
            {
                if (value == _salutationText) return;
                _salutationText = value;
                OnPropertyChanged();
            }
        }

        private bool _videoWatched;
        public bool VideoWatched
        {
            get => _videoWatched;
            private set
            {
                if (value == _videoWatched) return;
                _videoWatched = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only by the load, so a tap before the load finishes sends a null URL.
        /// </summary>
        private string _videoSource;

        /// <summary>
        /// Used as a format string: the load fills its placeholder with the member's first name,
        /// while the tap fills it with an empty string.
        /// </summary>
        [ResourceString]
        private readonly string _title;

        public OnboardingWelcomeTileViewModel(
            IOnboardingService onboardingService,
            ICachedMemberClient cachedMemberClient,
            IDateProvider dateProvider,
            ICachedResourcesClient cachedResourcesClient,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _onboardingService = onboardingService;
            _memberClient = cachedMemberClient;
            _dateProvider = dateProvider;
            _resourcesClient = cachedResourcesClient;
        }

        protected override Task OnLoadDataAsync()
        {
            // The internal load is started without being awaited here.
            FireAndForgetStatusHelper.Run(OnLoadDataInternalAsync());
            return Task.CompletedTask;
        }

        private async Task OnLoadDataInternalAsync()
        {
            // The three fetches are awaited one after another, each finishing before the next
            // starts.
            var memberData = await _memberClient.GetMemberDetailsAsync();
            var resources = await _resourcesClient.MetadataAsync();
            var onboardingDetails = await _onboardingService.GetDetailsAsync();

            SalutationText = string.Format(_title, memberData.PersonalDetails.FirstName);
            ImageSource = resources?.Onboarding?.Welcome.IntroVideoStillImageUrl;
            // Falls back to an empty string when the metadata or its onboarding section is
            // missing, so the URL is never null once loaded.
            _videoSource = resources?.Onboarding?.Welcome.IntroVideoUrl ?? "";
            VideoWatched = onboardingDetails.WelcomeVideo.HasWatched;
            // Marking the tile as seen happens only after all the properties are set.
            await UpdateTileSeen();
        }

        protected override Task OnRefreshDataAsync()
        {
            return OnLoadDataAsync();
        }

        internal override async Task TileTappedAsync(object isAutoNavigate)
        {
            var navParams = new NavigationParameters
            {
                {
                    "HomeWorkoutData", new VideoDataUI
                    {
                        Url = _videoSource,
                        Id = VideoId,
                        Title = string.Format(_title, ""),
                        Tags = new List<TagKeyValue>
                        {
                            new TagKeyValue {Key = "Orientation", Value = "Landscape"}
                        }
                    }
                }
            };
            
            // The watch time is stored only after the modal navigation call completes.
            await OnNavigateModalRequest("PgVideoPlayerPage", navParams);
            await UpdateVideoWatched();
        }

        private async Task UpdateVideoWatched()
        {
            await _onboardingService.UpdateDetailsAsync(details =>
            {
                // Keeps the first watch time, so later taps don't overwrite it, and skips the
                // update when the details or their WelcomeVideo are null.
                if (details?.WelcomeVideo != null && !details.WelcomeVideo.Watched.HasValue)
                {
                    details.WelcomeVideo.Watched = _dateProvider.GetCurrentBusinessDateTime().ToZonedDateTime();
                }
            });

            // Publish Dashboard updated event if we haven't watched the video before
            if (!VideoWatched)
            {
                // VideoWatched still holds the value read at the last load, since nothing in the
                // tap path sets it.
                EventAggregator
                    .GetEvent<DashboardUpdatedEvent>()
                    .Publish();
            }
        }

        private Task UpdateTileSeen()
        {
            return _onboardingService.UpdateDetailsAsync(details =>
            {
                // Keeps the first shown time, so reloads and refreshes leave it unchanged.
                if (!details.WelcomeVideo.Shown.HasValue)
                {
                    details.WelcomeVideo.Shown = _dateProvider.GetCurrentBusinessDateTime().ToZonedDateTime();
                }
            });
        }
    }
}
