/*
 * Loads a member's favourite individual workouts and digital classes into grouped lists, with each
 * source gated by a feature switch. OnInitializeAsync sets the page header and the switch flags,
 * then calls RefreshContentAsync, which runs again each time the page becomes active. A refresh
 * adds one group per source that has favourites, and shows an empty-state message when there are
 * none. Tapping an item navigates to a video player modal or to a workout page, and the favourite
 * button toggles status through the matching service. Tapping an individual workout looks up its
 * category in the category list cached by the last refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using QuaveRa.App.Member.Shared.Services.DigitalClasses;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.Training.Api.Gateway;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Favourites
{
    [ResourceClass(Category = "FavouritesPageText")]
    public class FavouritesPageViewModel : ViewModelBase
    {
        private readonly IVideoService _videoService;
        private readonly IIndividualWorkoutsService _individualWorkoutsService;
        private readonly IResourceMetadataService _resourceMetadataCache;
        private ICommand _favouriteButtonTappedCommand;
        /// <summary>
        /// Copied from the feature switches during initialization, and read by every refresh to
        /// decide which sources are fetched.
        /// </summary>
        private bool _isIndividualWorkoutsFavouritesEnabled;
        private bool _isDigitalClassesFavouritesEnabled;
        private bool _isRefreshing;
        /// <summary>
        /// Replaced with a new list on every refresh rather than mutated, so the reference check in
        /// the setter always raises the change notification.
        /// </summary>
        private IList<CollectionGroup> _items;
        private CategoryDataUI _selectedCategory;
        private bool _isNoFavouriteMessageVisible;

        /// <summary>
        /// These are read as the page title and the two group headers, and nothing in this class
        /// assigns them beyond the null initializer.
        /// </summary>
        [ResourceString] private readonly string _favouriteClassesTitle = null;
        [ResourceString] private readonly string _digitalClassesGroupHeader = null;
        [ResourceString] private readonly string _individualWorkoutsGroupHeader = null;

        public FavouritesPageViewModel(
            IVideoService videoService,
            IIndividualWorkoutsService individualWorkoutsService,
            IResourceMetadataService resourceMetadataCache,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _videoService = videoService;
            _individualWorkoutsService = individualWorkoutsService;
            _resourceMetadataCache = resourceMetadataCache;

            DigitalClassTappedCommand = HandledByPrismAsync<VideoDataUI>(DigitalClassTappedAsync);
            IndividualWorkoutTappedCommand = HandledByPrismAsync<IndividualWorkoutSummary>(IndividualWorkoutTappedAsync);
            // The favourite command takes object because the same button appears in both groups,
            // and the handler dispatches on the item's runtime type.
            FavouriteButtonTappedCommand = HandledByPrismAsync<object>(FavouriteButtonTappedAsync);
        }

        public ICommand DigitalClassTappedCommand { get; }
        
        public ICommand IndividualWorkoutTappedCommand { get; }
        
        public ICommand FavouriteButtonTappedCommand
        {
            get => _favouriteButtonTappedCommand;
            set
            {
                if (Equals(_favouriteButtonTappedCommand, value)) return;
                _favouriteButtonTappedCommand = value;
                OnPropertyChanged();
            }
        }

        public bool IsIndividualWorkoutsFavouritesEnabled
        {
            get => _isIndividualWorkoutsFavouritesEnabled;
            set
            {
                if (_isIndividualWorkoutsFavouritesEnabled == value) return;
                _isIndividualWorkoutsFavouritesEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IsDigitalClassesFavouritesEnabled
        {
            get => _isDigitalClassesFavouritesEnabled;
            set
            {
                if (_isDigitalClassesFavouritesEnabled == value) return;
                _isDigitalClassesFavouritesEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value) return;
                _isRefreshing = value;
                OnPropertyChanged();
            }
        }

        public IList<CollectionGroup> Items
        {
            get => _items;
            set
            {
                if (Equals(_items, value)) return;
                _items = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only this class can set it; initialization builds it as a synthetic category that
        /// describes the favourites page itself.
        /// </summary>
        public CategoryDataUI SelectedCategory
        {
            get => _selectedCategory;
            private set
            {
                if (Equals(_selectedCategory, value)) return;
                _selectedCategory = value;
                OnPropertyChanged();
            }
        }

        public bool IsNoFavouriteMessageVisible
        {
            get => _isNoFavouriteMessageVisible;
            set
            {
                if (_isNoFavouriteMessageVisible == value) return;
                _isNoFavouriteMessageVisible = value;
                OnPropertyChanged();
            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // The null-conditional access leaves DefaultImageUrl null when the metadata has no
            // FavouriteClasses entry, rather than throwing.
            SelectedCategory = new CategoryDataUI
            {
                DefaultImageUrl = _resourceMetadataCache.Metadata.FavouriteClasses?.HeroImageUrl,
                DisplayName = _favouriteClassesTitle
            };
            
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // These flags must be set before the refresh below, because RefreshContentAsync only
            // fetches the sources whose flag is true.
            IsIndividualWorkoutsFavouritesEnabled = FeatureSwitchProvider.Training.IndividualWorkouts.EnableFavourites;
            IsDigitalClassesFavouritesEnabled = FeatureSwitchProvider.Training.DigitalClasses.EnableFavourites;

            await RefreshContentAsync();
        }

        protected override async Task OnIsActiveChangedAsync()
        {
            // Only becoming active triggers a reload; deactivation goes straight to the base
            // handler.
            if (IsActive)
            {
                // Reload favourites when made active
                await RefreshContentAsync();
            }

            await base.OnIsActiveChangedAsync();
        }

        private async Task UpdateVideosDisplayedToMember(List<VideoDataUI> workouts)
        {
            // The service is called only when at least one video is flagged as new, but it then
            // receives the whole list, not just the new ones.
            if (workouts.Any(v => v.IsNewToMember))
            {
                await _videoService.UpdateListOfVideosDisplayedToMember(workouts);
            }
        }

        private async Task RefreshContentAsync()
        {
            // The finally block clears IsRefreshing even when a service call throws; in that case
            // the exception propagates and Items keeps its previous value.
            IsRefreshing = true;

            try
            {
                // Groups are collected into a local list and published only at the end, so
                // bindings see one complete change instead of partial updates.
                List<CollectionGroup> items = new List<CollectionGroup>();

                if (IsIndividualWorkoutsFavouritesEnabled)
                {
                    // Cached for IndividualWorkoutTappedAsync and reloaded on every refresh; if
                    // the switch is off, it is never assigned and stays null.
                    _individualWorkoutCategories = await _individualWorkoutsService.GetCategoriesAsync();
                    IList<IndividualWorkoutSummary> workouts = await _individualWorkoutsService.GetIndividualWorkoutFavouritesAsync();
                    // An empty source adds no group, so no empty header is shown: for example, 0
                    // workouts and 3 classes produce a single digital classes group.
                    if (workouts.Any())
                    {
                        items.Add(new CollectionGroup(_individualWorkoutsGroupHeader, workouts));
                    }
                }

                if (IsDigitalClassesFavouritesEnabled)
                {
                    IList<VideoDataUI> classes = await _videoService.GetDigitalClassesFavouritesAsync();
                    if (classes.Any())
                    {
                        items.Add(new CollectionGroup(_digitalClassesGroupHeader, classes));
                        // The new-to-member check runs only when there are favourite classes to
                        // show.
                        await UpdateVideosDisplayedToMember(classes.ToList());
                    }
                }

                // The message is shown whenever no group was added, including when both feature
                // switches are off.
                IsNoFavouriteMessageVisible = !items.Any();
                Items = items;
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task DigitalClassTappedAsync(VideoDataUI digitalClass)
        {
            // IsBusy stays true while navigation is awaited and is reset in finally, even if
            // navigation fails.
            IsBusy = true;
            try
            {
                // The tapped class is passed to the video player page under the HomeWorkoutData
                // key.
                var navParams = new NavigationParameters
                {
                    {"HomeWorkoutData", digitalClass}
                };
                await OnNavigateModalRequest("PgVideoPlayerPage", navParams);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Filled by RefreshContentAsync and read when a workout is tapped.
        /// </summary>
        private List<FitnessTagData> _individualWorkoutCategories;
        
        private async Task IndividualWorkoutTappedAsync(IndividualWorkoutSummary workout)
        {
            IsBusy = true;
            
            try
            {
                // FirstOrDefault yields null when no category's Id matches the workout's
                // BodyPartId, and that null is passed on as the category.
                var category = _individualWorkoutCategories.FirstOrDefault(c => c.Id == workout.BodyPartId);
                
                await OnNavigateRequest("TrainingPlansWorkoutPage",
                    new NavigationParameters
                    {
                        {
                            "trainingPlanWorkoutData", new WorkoutPageParameters
                            {
                                IndividualWorkoutCategory = category,
                                IndividualWorkoutSummary = workout,
                                WorkoutType = TrainingWorkoutType.Individual
                            }
                        }
                    });
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Each service task is returned directly rather than awaited here, and the favourites list
        /// is not refreshed after a toggle.
        /// </summary>
        private Task FavouriteButtonTappedAsync(object item)
        {
            switch (item)
            {
                case VideoDataUI video:
                    return _videoService.ToggleVideoFavouriteStatusAsync(video);
                
                case IndividualWorkoutSummary individualWorkout:
                    return _individualWorkoutsService.ToggleFavouriteStatusAsync(individualWorkout);

                // Items of any other type, including null, complete at once with no effect.
                default:
                    return Task.CompletedTask;
            }
        }
    }
}
