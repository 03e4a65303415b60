/*
 * Drives a page that lists workout videos in one of two modes. When navigation supplies
 * "ActivityType", PageType is set and signature, new or popular class videos are shown. Otherwise
 * home workout videos for one category passed as "Category" are shown, filtered by difficulty or
 * by the shared filter service. RefreshContentAsync is the one reload path and is reached from
 * initialisation, reactivation and category selection. It fills _allClassVideos and derives
 * Workouts from it. Leaving the page stores the home workout difficulty and category, and
 * selecting a class category stores that category.
 */
namespace QuaveRa.App.Member.Shared.Views.HomeWorkout
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Enums;
    using Models.Video;
    using QuaveRa.App.Common.Attributes;
    using QuaveRa.App.Member.Shared.Providers.MemberSettings;
    using QuaveRa.App.Member.Shared.ViewModels.HomeWorkout;
    using QuaveRa.Training.Api.Gateway;
    using Services.DigitalClasses;
    using Services.Filters.DigitalClasses;
    using Services.Platform;
    using Prism.Navigation;
    using QuaveRa.Api.Contracts.V2;
    using Enum = System.Enum;
    using Providers.Dates;
    using Resources.Metadata;
    using NodaTime;
    using QuaveRa.Training.Api.Client.Contracts;

    [ResourceClass(Category = "ClassVideosPageText")]
    public class DigitalClassesPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Caps the New list. GetAllVideos puts class workouts before home workouts, so with 10 new
        /// class videos and 8 new home videos the list holds all 10 class videos and the first 5
        /// home videos.
        /// </summary>
        private const int NumberOfNewClassVideosLimit = 15;

        /// <summary>
        /// Position in ClassCategories of the category picked during setup. It is 0 when nothing is
        /// saved or the saved id is no longer present.
        /// </summary>
        private int _selectedClassCategoryIndex;

        /// <summary>
        /// Becomes the header DisplayName when the page shows signature classes.
        /// </summary>
        [ResourceString]
        private readonly string _signatureClassesTitle;

        /// <summary>
        /// Becomes the header DisplayName when the page shows new classes.
        /// </summary>
        [ResourceString]
        private readonly string _newClassesTitle;

        /// <summary>
        /// Becomes the header DisplayName when the page shows popular classes.
        /// </summary>
        [ResourceString]
        private readonly string _popularClassesTitle;

        /// <summary>
        /// Unfiltered source list for the current mode. Workouts is built from it by filtering, and
        /// it is also handed to the filter page as "FilterData".
        /// </summary>
        private List<VideoDataUI> _allClassVideos;
        private readonly IVideoService _videoService;
        private readonly IAppDeviceService _appDeviceService;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IDateProvider _dateProvider;
        private readonly IClassVideoFilterService _classVideoFilterService;
        private readonly IResourceMetadataService _resourceMetadataCache;

        private string _pageTitle;

        [ResourceString]
        public override string PageTitle
        {
            // Set to null by the New and Popular setups, and by the Signature setup when
            // ShowSignatureCategory is on.
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value))
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        private WorkoutDifficulty _selectedDifficulty = WorkoutDifficulty.None;

        public WorkoutDifficulty SelectedDifficulty
        {
            get => _selectedDifficulty;
            set
            {
                if (_selectedDifficulty == value)
                {
                    return;
                }

                _selectedDifficulty = value;
                // A change notification for Workouts is raised even though the list itself is
                // replaced only later, by FilterWorkoutsByDifficulty, so bindings that read both
                // values refresh together.
                OnPropertyChanged(nameof(Workouts));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null means home workout category mode. Any value means class listing mode, which also
        /// stops UpdateHomeWorkoutMemberPreferences from saving anything.
        /// </summary>
        private ClassVideosPageType? _pageType;

        public ClassVideosPageType? PageType
        {
            get => _pageType;
            set
            {
                if (Equals(PageType, value))
                {
                    return;
                }

                _pageType = value;
                OnPropertyChanged();
            }
        }

        private List<VideoDataUI> _workouts;

        public List<VideoDataUI> Workouts
        {
            get => _workouts;
            set
            {
                if (Equals(Workouts, value))
                {
                    return;
                }

                _workouts = value;
                OnPropertyChanged();
            }
        }

        private ICommand _viewWorkoutCommand;

        public ICommand ViewWorkoutCommand
        {
            get => _viewWorkoutCommand;
            set
            {
                if (Equals(_viewWorkoutCommand, value))
                {
                    return;
                }

                _viewWorkoutCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _feedbackCommand;

        public ICommand FeedbackCommand
        {
            get => _feedbackCommand;
            set
            {
                if (Equals(_feedbackCommand, value))
                {
                    return;
                }

                _feedbackCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _filterWorkoutsByDifficultyCommand;

        public ICommand FilterWorkoutsByDifficultyCommand
        {
            get => _filterWorkoutsByDifficultyCommand;
            set
            {
                if (Equals(_filterWorkoutsByDifficultyCommand, value))
                {
                    return;
                }

                _filterWorkoutsByDifficultyCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _filterButtonCommand;

        public ICommand FilterButtonCommand
        {
            get => _filterButtonCommand;
            set
            {
                if (Equals(_filterButtonCommand, value))
                {
                    return;
                }

                _filterButtonCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created only when the ShowFilterFAB switch is on, and null otherwise.
        /// </summary>
        public ICommand CollectionViewNotificationCommand { get; }

        private ICommand _favouriteButtonCommand;

        public ICommand FavouriteButtonCommand
        {
            get => _favouriteButtonCommand;
            set
            {
                if (Equals(_favouriteButtonCommand, value))
                {
                    return;
                }

                _favouriteButtonCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Its can-execute test refuses selection while IsChangingCategory is set, and it is
        /// re-evaluated whenever that property changes.
        /// </summary>
        public ICommand CategorySelectedCommand { get; }

        /// <summary>
        /// Raised for the duration of UpdateVideosDisplayedToMember, which keeps
        /// CategorySelectedCommand disabled until the displayed-video update finishes.
        /// </summary>
        private bool _isChangingCategory;

        public bool IsChangingCategory
        {
            get => _isChangingCategory;
            set
            {
                if (_isChangingCategory == value)
                {
                    return;
                }

                _isChangingCategory = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True for the duration of RefreshContentAsync.
        /// </summary>
        private bool _isRefreshing;

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value)
                {
                    return;
                }

                _isRefreshing = value;
                OnPropertyChanged();
            }
        }

        private bool _isFeedbackVisible;

        public bool IsFeedbackVisible
        {
            get => _isFeedbackVisible;
            set
            {
                if (_isFeedbackVisible == value)
                {
                    return;
                }

                _isFeedbackVisible = value;
                OnPropertyChanged();
            }
        }

        private CategoryDataUI _selectedCategory;

        public CategoryDataUI SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                if (Equals(_selectedCategory, value))
                {
                    return;
                }

                _selectedCategory = value;
                OnPropertyChanged();
            }
        }

        private List<CategoryDataUI> _classCategories;

        public List<CategoryDataUI> ClassCategories
        {
            get => _classCategories;
            set
            {
                if (Equals(ClassCategories, value))
                {
                    return;
                }

                _classCategories = value;
                OnPropertyChanged();
            }
        }

        private List<WorkoutDifficulty> _videoDifficulties;

        public List<WorkoutDifficulty> VideoDifficulties
        {
            get => _videoDifficulties;
            set
            {
                if (Equals(VideoDifficulties, value))
                {
                    return;
                }

                _videoDifficulties = value;
                OnPropertyChanged();
            }
        }



        /// <summary>
        /// Set while FilterWorkoutsByDifficulty runs. The difficulty command's can-execute test
        /// reads it.
        /// </summary>
        private bool _isChangingDifficulty;

        public bool IsChangingDifficulty
        {
            get => _isChangingDifficulty;
            set
            {
                if (_isChangingDifficulty == value)
                {
                    return;
                }

                _isChangingDifficulty = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Blocks ViewWorkoutCommand while a player page is being opened, so a second tap in that
        /// window is refused.
        /// </summary>
        private bool _isLaunchingMediaPlayer;

        public bool IsLaunchingMediaPlayer
        {
            get => _isLaunchingMediaPlayer;
            set
            {
                if (_isLaunchingMediaPlayer == value)
                {
                    return;
                }

                _isLaunchingMediaPlayer = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Follows IsFilterButtonVisible whenever the collection view reports its top item.
        /// </summary>
        private bool _isFilterButtonEnabled;

        public bool IsFilterButtonEnabled
        {
            get => _isFilterButtonEnabled;
            set
            {
                if (_isFilterButtonEnabled == value)
                {
                    return;
                }

                _isFilterButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        private bool _isFilterButtonVisible;

        public bool IsFilterButtonVisible
        {
            get => _isFilterButtonVisible;

            set
            {
                if (_isFilterButtonVisible == value)
                {
                    return;
                }

                _isFilterButtonVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Besides showing the difficulty strip, this flag decides in GetWorkoutPlans whether only
        /// the difficulty filter or the full filter set is applied.
        /// </summary>
        private bool _isDifficultyFilterViewVisible;

        public bool IsDifficultyFilterViewVisible
        {
            get => _isDifficultyFilterViewVisible;

            set
            {
                if (_isDifficultyFilterViewVisible == value)
                {
                    return;
                }

                _isDifficultyFilterViewVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Decides the branch in SetupCategories: class categories with a saved selection, or class
        /// and home categories combined.
        /// </summary>
        private bool _isCategoriesFilterViewVisible;

        public bool IsCategoriesFilterViewVisible
        {
            get => _isCategoriesFilterViewVisible;

            set
            {
                if (_isCategoriesFilterViewVisible == value)
                {
                    return;
                }

                _isCategoriesFilterViewVisible = value;
                OnPropertyChanged();
            }
        }

        private bool _showBackButton;

        public bool ShowBackButton
        {
            get => _showBackButton;
            set
            {
                if (_showBackButton == value)
                {
                    return;
                }

                _showBackButton = value;
                OnPropertyChanged();
            }
        }


        private bool _isFavouritesEnabled;

        public bool IsFavouritesEnabled
        {
            get => _isFavouritesEnabled;
            set
            {
                if (_isFavouritesEnabled == value)
                {
                    return;
                }

                _isFavouritesEnabled = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Stores the services and builds the commands. The feature switches then pick the filter
        /// layout: with ShowFilterFAB on, the floating filter button replaces the difficulty strip,
        /// so home workout mode uses ApplyAllFilters.
        /// </summary>
        public DigitalClassesPageViewModel(
            IViewModelBaseServices baseViewModelServices,
            IVideoService videoService,
            IAppDeviceService appDeviceService,
            IMemberSettingsProvider memberSettingsProvider,
            IDateProvider dateProvider,
            IClassVideoFilterService classVideoFilterService,
            IResourceMetadataService resourceMetadataCache) : base(
            baseViewModelServices)
        {
            _videoService = videoService;
            _appDeviceService = appDeviceService;
            _memberSettingsProvider = memberSettingsProvider;
            _dateProvider = dateProvider;
            _classVideoFilterService = classVideoFilterService;
            _resourceMetadataCache = resourceMetadataCache;

            // ObservesProperty re-runs the can-execute test whenever IsLaunchingMediaPlayer
            // changes, so the bound control re-enables itself once the player call returns.
            ViewWorkoutCommand = this.HandledByPrismAsync<object>(ViewWorkoutAsync, o => !IsLaunchingMediaPlayer).ObservesProperty(() => IsLaunchingMediaPlayer);
            FeedbackCommand = HandledByPrismAsync(HandleFeedback);
            FilterWorkoutsByDifficultyCommand = this.HandledByPrismAsync<object>(FilterWorkoutsByDifficulty, _ => !IsChangingDifficulty);
            FilterButtonCommand = HandledByPrismAsync(FilterButtonAsync);
            CategorySelectedCommand = this.HandledByPrismAsync<CategoryDataUI>(CategorySelectedAsync, _ => !IsChangingCategory).ObservesProperty(() => IsChangingCategory);
            IsFeedbackVisible = FeatureSwitchProvider.Feedback.ShowDigitalClassesFooter;
            IsDifficultyFilterViewVisible = true;
            IsFavouritesEnabled = FeatureSwitchProvider.Training.DigitalClasses.EnableFavourites;
            FavouriteButtonCommand = this.HandledByPrismAsync<VideoDataUI>(FavouriteButtonAsync);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);

            if (FeatureSwitchProvider.Training.DigitalClasses.ShowFilterFAB)
            {
                IsFilterButtonEnabled = true;
                IsFilterButtonVisible = true;
                IsDifficultyFilterViewVisible = false;
                FilterButtonCommand = HandledByPrismAsync(FilterButtonAsync);
                CollectionViewNotificationCommand = this.HandledByPrism<object>(CollectionViewNotificationAsync);
            }
        }

        /// <summary>
        /// Has two entry paths. An "ActivityType" parameter sets up a class listing page and loads
        /// its categories. Without it, the "Category" parameter picks one home workout category,
        /// the filter is reset to that category and content is loaded at once.
        /// </summary>
        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("ActivityType", out ClassVideosPageType type))
            {
                // Set before the per-type setup because the New, Popular and FAB paths switch it
                // back off, and its final value chooses the category loader below.
                IsCategoriesFilterViewVisible = true;
                PageType = type;
                // Any page type not listed here keeps the defaults from the constructor.
                switch (PageType)
                {
                    case ClassVideosPageType.Signature:
                        SetupPageForSignatureClasses();
                        break;
                    case ClassVideosPageType.New:
                        SetupPageForNewClasses();
                        break;
                    case ClassVideosPageType.Popular:
                        SetupPageForPopularClasses();
                        break;
                }

                // In the shown code, the base initialisation is awaited only on this path.
                await base.OnInitializeAsync(parameters);

                // For New and Popular pages this loads categories without loading any videos.
                // Their videos come from RefreshContentAsync when the page becomes active.
                await SetupCategories();

                return;
            }

            // A CategoryDataUI is used directly. A string is treated as an id and looked up among
            // the home workout categories, and an unknown id leaves SelectedCategory null.
            var categoryParam = parameters["Category"];
            if (categoryParam is CategoryDataUI category)
            {
                SelectedCategory = category;
            }
            else if (categoryParam is string categoryId)
            {
                var results = await _videoService.GetHomeWorkoutCategoriesAsync();
                SelectedCategory = results.FirstOrDefault(w => w.Id == categoryId);
            }

            // Removes any earlier filter state so the refresh applies only the category just
            // chosen.
            _classVideoFilterService.Clear();
            _classVideoFilterService.AddCategory(SelectedCategory).Push();
            await RefreshContentAsync();
        }

        /// <summary>
        /// Deactivation stores the member's choices and activation reloads content. The reload
        /// picks up any filter changes made on a page opened from here.
        /// </summary>
        protected override async Task OnIsActiveChangedAsync()
        {
            if (!IsActive)
            {
                await UpdateHomeWorkoutMemberPreferences();
            }
            else
            {
                await RefreshContentAsync();
            }

            await base.OnIsActiveChangedAsync();
        }

        private async Task UpdateHomeWorkoutMemberPreferences()
        {
            // Saves only in home workout mode and only once a category is known, because
            // SelectedCategory.Id is sent.
            if (SelectedCategory == null || PageType.HasValue) return;

            // Takes the current instant in the provider's time zone, producing a NodaTime zoned
            // date and time for the preference record.
            var currentDateTime = _dateProvider.GetCurrentDateTimeInstant().InZone(_dateProvider.GetCurrentDateTimeZone());
            await _videoService.UpdateHomeWorkoutMemberPreferences(currentDateTime, SelectedDifficulty, SelectedCategory.Id);
        }

        private Task SetupCategories()
        {
            return IsCategoriesFilterViewVisible ? SetupClassWorkoutCategories() : SetupAllCategories();
        }

        /// <summary>
        /// Loads the class categories and reselects the member's last choice. Example with
        /// categories [A, B, C]: a saved "B" gives index 1; a saved "X" gives FindIndex -1, which
        /// is reset to 0; no saved value stays at 0. An empty list selects nothing and loads no
        /// videos here.
        /// </summary>
        private async Task SetupClassWorkoutCategories()
        {
            ClassCategories = await _videoService.GetClassWorkoutCategoriesAsync();
            if (ClassCategories.Count > 0)
            {
                var savedCategoryId = await GetSavedCategoryFromPreferences();
                _selectedClassCategoryIndex = 0;
                if (!string.IsNullOrEmpty(savedCategoryId))
                {
                    _selectedClassCategoryIndex = ClassCategories.FindIndex(c => c.Id == savedCategoryId);
                    if (_selectedClassCategoryIndex < 0)
                    {
                        _selectedClassCategoryIndex = 0;
                    }
                }

                await CategorySelectedAsync(ClassCategories[_selectedClassCategoryIndex]);
            }
            // Runs after the selection's refresh has completed, so that refresh still saw the
            // earlier Categories value.
            _classVideoFilterService.Categories = null;
        }

        /// <summary>
        /// The filter service receives only the class categories, as a new list. The page displays
        /// class categories followed by home workout categories. A null class list is treated as
        /// empty.
        /// </summary>
        private async Task SetupAllCategories()
        {
            var classWorkoutCategories = await _videoService.GetClassWorkoutCategoriesAsync() ?? new List<CategoryDataUI>();
            _classVideoFilterService.Categories = classWorkoutCategories.ToList();

            var homeWorkoutCategories = await _videoService.GetHomeWorkoutCategoriesAsync();
            var combinedCategories = classWorkoutCategories.Concat(homeWorkoutCategories).ToList();
            ClassCategories = combinedCategories;
        }

        private async Task<string> GetSavedCategoryFromPreferences()
        {
            var settings = await _memberSettingsProvider.GetSettingsAsync();
            // An empty string tells SetupClassWorkoutCategories to fall back to the first
            // category.
            return settings.LastSelectedSignatureClassCategory ?? "";
        }

        /// <summary>
        /// In class mode, the list for PageType is loaded, then filtered, then each video's
        /// category is resolved and newly seen videos are reported. The try/finally clears
        /// IsRefreshing even if a load throws.
        /// </summary>
        private async Task RefreshContentAsync()
        {
            IsRefreshing = true;
            try
            {
                if (PageType != null)
                {
                    switch (PageType)
                    {
                        case ClassVideosPageType.New:
                            await GetNewClasses();
                            break;
                        case ClassVideosPageType.Popular:
                            await GetPopularClasses();
                            break;
                        case ClassVideosPageType.Signature:
                            await GetSignatureClasses();
                            break;
                    }
                    // ToList gives the page its own list, separate from the filter's result
                    // sequence.
                    Workouts = _classVideoFilterService.Apply(_allClassVideos).ToList();
                    UpdateVideosCategoryForDisplay();
                    await UpdateVideosDisplayedToMember();
                }
                else
                {
                    // Home workout mode loads its videos and filters them itself.
                    await GetWorkoutPlans();
                }
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task GetNewClasses()
        {
            var videos = await GetAllVideos();

            _allClassVideos = videos.Where(v => v.IsNew).Take(NumberOfNewClassVideosLimit).ToList();
        }

        private async Task GetPopularClasses()
        {
            _allClassVideos = await _videoService.GetPopularWorkoutsAsync();
        }


        private async Task GetSignatureClasses()
        {
            _allClassVideos = await _videoService.GetClassWorkoutsAsync();
        }

        /// <summary>
        /// Appends home workout videos to the list returned for class workouts, so class videos
        /// come first in the result.
        /// </summary>
        private async Task<IList<VideoDataUI>> GetAllVideos()
        {
            var videos = await _videoService.GetClassWorkoutsAsync();
            var homeWorkouts = await _videoService.GetHomeWorkoutVideosAsync();
            videos.AddRange(homeWorkouts);

            return videos;
        }

        /// <summary>
        /// Builds a header-only category that is not part of ClassCategories. Its hero image is
        /// null when the metadata has no NewClasses entry. Filters and categories are hidden and a
        /// back button is shown.
        /// </summary>
        private void SetupPageForNewClasses()
        {
            SelectedCategory = new CategoryDataUI
            {
                DefaultImageUrl = _resourceMetadataCache.Metadata.NewClasses?.HeroImageUrl,
                DisplayName = _newClassesTitle
            };

            IsFilterButtonVisible = false;
            IsCategoriesFilterViewVisible = false;
            PageTitle = null;
            ShowBackButton = true;
        }

        /// <summary>
        /// Same layout as the New page, using the popular title and image.
        /// </summary>
        private void SetupPageForPopularClasses()
        {
            SelectedCategory = new CategoryDataUI
            {
                DefaultImageUrl = _resourceMetadataCache.Metadata.PopularClasses?.HeroImageUrl,
                DisplayName = _popularClassesTitle
            };

            IsFilterButtonVisible = false;
            IsCategoriesFilterViewVisible = false;
            PageTitle = null;
            ShowBackButton = true;
        }

        /// <summary>
        /// Builds a header category from the signature metadata. The page title and back button
        /// change only when ShowSignatureCategory is on. With ShowFilterFAB on, the floating filter
        /// button replaces the category strip.
        /// </summary>
        private void SetupPageForSignatureClasses()
        {
            SelectedCategory = new CategoryDataUI
            {
                DefaultImageUrl = _resourceMetadataCache.Metadata.SignatureClasses?.HeroImageUrl,
                DisplayName = _signatureClassesTitle,
            };

            if (FeatureSwitchProvider.Training.DigitalClasses.ShowSignatureCategory)
            {
                PageTitle = null;
                ShowBackButton = true;
            }

            IsCategoriesFilterViewVisible = true;

            if (FeatureSwitchProvider.Training.DigitalClasses.ShowFilterFAB)
            {
                IsCategoriesFilterViewVisible = false;
                IsFilterButtonVisible = true;
            }
        }

        /// <summary>
        /// Resolves each video's "Category" tag against ClassCategories. For example, a tag value
        /// "yoga" matches the category whose Id is "yoga". A video with no such tag, or an
        /// unmatched value, gets a null Category.
        /// </summary>
        private void UpdateVideosCategoryForDisplay()
        {
            foreach (var workout in Workouts)
            {
                TagKeyValue category = workout.Tags.FirstOrDefault(x => x.Key == "Category");
                workout.Category = ClassCategories.FirstOrDefault(c => c.Id == category?.Value);
            }
        }

        /// <summary>
        /// Reports the displayed list only when at least one video is new to the member, which
        /// avoids a service call when nothing is new.
        /// </summary>
        private async Task UpdateVideosDisplayedToMember()
        {
            IsChangingCategory = true;

            if (Workouts.Any(v => v.IsNewToMember))
            {
                await _videoService.UpdateListOfVideosDisplayedToMember(Workouts);
            }

            IsChangingCategory = false;
        }

        /// <summary>
        /// Home workout mode: the difficulty strip, when visible, decides the filter. Otherwise the
        /// shared filter service state is applied.
        /// </summary>
        private async Task GetWorkoutPlans()
        {
            _allClassVideos = await _videoService.GetHomeWorkoutVideosAsync();

            if (IsDifficultyFilterViewVisible)
            {
                await ApplyDifficultyFilter();
            }
            else
            {
                await ApplyAllFilters();
            }
        }

        /// <summary>
        /// Restores the saved or default difficulty and then filters on it.
        /// </summary>
        private async Task ApplyDifficultyFilter()
        {
            SelectedDifficulty = await GetSelectedDifficulty();

            await FilterWorkoutsByDifficulty(SelectedDifficulty);
        }

        /// <summary>
        /// Every result is tagged with SelectedCategory, because home workout videos here all
        /// belong to the category the page was opened for.
        /// </summary>
        private async Task ApplyAllFilters()
        {
            var results = _classVideoFilterService.Apply(_allClassVideos).ToList();
            results.ForEach(w => w.Category = SelectedCategory);
            Workouts = results;

            await UpdateVideosDisplayedToMember();
        }

        /// <summary>
        /// As a side effect, rebuilds VideoDifficulties from the loaded videos. A saved value for
        /// the current category wins and is cast to WorkoutDifficulty, even if no loaded video has
        /// that difficulty.
        /// </summary>
        private async Task<WorkoutDifficulty> GetSelectedDifficulty()
        {
            VideoDifficulties = _classVideoFilterService.GetAvailableDifficulties(_allClassVideos).ToList();
            var settings = await _memberSettingsProvider.GetSettingsAsync();

            if (SelectedCategory != null && settings.LastSelectedHomeWorkoutDifficulties.ContainsKey(SelectedCategory.Id))
            {
                return (WorkoutDifficulty) settings.LastSelectedHomeWorkoutDifficulties[SelectedCategory.Id];
            }

            // Without a saved choice the first available difficulty is used, or None if no
            // videos give any difficulty.
            return VideoDifficulties.Count > 0 ? VideoDifficulties.First() : WorkoutDifficulty.None;
        }


        /// <summary>
        /// Leaves the filter service holding only this category.
        /// </summary>
        private void SetupFilterByCategory(CategoryDataUI category)
        {
            _classVideoFilterService.Clear();
            _classVideoFilterService.AddCategory(category).Push();
        }

        private async Task SaveSelectedCategoryToPreferences(CategoryDataUI selectedCategory)
        {
            await _memberSettingsProvider.UpdateSettingsAsync(s => s.LastSelectedSignatureClassCategory = selectedCategory.Id);
        }

        /// <summary>
        /// Opens a player for the tapped video. Audio on any OS value other than "iOS" goes to
        /// XamarinMediaManagerPage. Video, or audio on iOS, goes to PgVideoPlayerPage.
        /// </summary>
        private async Task ViewWorkoutAsync(object item)
        {
            IsLaunchingMediaPlayer = true;

            // Input that is not a video releases the launch guard and does nothing else.
            if (!(item is VideoDataUI videoData))
            {
                IsLaunchingMediaPlayer = false;
                return;
            }

            // Videos with no resolved category take the page's category, so the player receives
            // one.
            videoData.Category = videoData.Category ?? SelectedCategory;

            var navParams = new NavigationParameters { { "HomeWorkoutData", videoData } };
            string pageName = _appDeviceService.GetOs() != "iOS" && videoData.IsAudio ? "XamarinMediaManagerPage" : "PgVideoPlayerPage";
            await OnNavigateModalRequest(pageName, navParams);

            IsLaunchingMediaPlayer = false;
        }

        private async Task HandleFeedback()
        {
            var parameters = new NavigationParameters { { "feedbackCategory", FeedbackCategory.DigitalClass } };
            await OnNavigateRequest("FeedbackPage", parameters);
        }

        /// <summary>
        /// Parses the argument's string form, so either a WorkoutDifficulty value or its name
        /// works. Text that does not parse leaves Workouts unchanged and only toggles the busy
        /// flag.
        /// </summary>
        private async Task FilterWorkoutsByDifficulty(object selectedDifficulty)
        {
            IsChangingDifficulty = true;

            if (Enum.TryParse(selectedDifficulty.ToString(), out WorkoutDifficulty difficulty))
            {
                SelectedDifficulty = difficulty;
                // Resets the filter before adding the difficulty, so difficulties do not
                // accumulate across taps.
                _classVideoFilterService.Reset();
                var results = _classVideoFilterService.AddDifficulty(SelectedDifficulty).Apply(_allClassVideos).ToList();
                results.ForEach(w => w.Category = SelectedCategory);
                Workouts = results;

                await UpdateVideosDisplayedToMember();
            }

            IsChangingDifficulty = false;
        }

        /// <summary>
        /// Passes the shared filter service itself along with the unfiltered videos. Whatever state
        /// the service holds when this page becomes active again is what RefreshContentAsync
        /// applies.
        /// </summary>
        private async Task FilterButtonAsync()
        {
            var parameters = new NavigationParameters {{"FilterService", _classVideoFilterService }, { "FilterData", _allClassVideos } };
            await OnNavigateModalRequest("ClassVideoFilterPage", parameters);
        }

        /// <summary>
        /// Marks only the chosen category as selected and makes it the sole filter. It then saves
        /// the choice and reloads content concurrently; the two tasks do not depend on each other.
        /// </summary>
        private async Task CategorySelectedAsync(CategoryDataUI category)
        {
            ClassCategories.ForEach(c => c.IsSelected = false);
            category.IsSelected = true;
            SetupFilterByCategory(category);

            await Task.WhenAll(SaveSelectedCategoryToPreferences(category), RefreshContentAsync());
        }

        /// <summary>
        /// Delegates directly to the video service, with no local state change.
        /// </summary>
        private Task FavouriteButtonAsync(VideoDataUI video)
        {
            return _videoService.ToggleVideoFavouriteStatusAsync(video);
        }

        /// <summary>
        /// Shows and enables the filter button only while the reported top item index is negative.
        /// For example, 3 hides and disables it, while -1 shows it. Values that are not int are
        /// ignored.
        /// </summary>
        private void CollectionViewNotificationAsync(object value)
        {
            if (value is int topItemIndex)
            {
                IsFilterButtonVisible = topItemIndex < 0;
                IsFilterButtonEnabled = IsFilterButtonVisible;
            }
        }
    }
}
