/*
 * Drives a page listing individual workouts for an optional category, with placeholder rows while
 * loading, filtering, favourites and navigation to a workout. OnInitializeAsync reads the
 * category, shows placeholders, clears the filter service and starts RefreshDataAsync without
 * awaiting it. RefreshDataInternalAsync keeps the unfiltered result in _allWorkouts and publishes
 * the filtered list through Workouts. The filter page receives both the filter service and
 * _allWorkouts, so filtering always starts from the full set. Refreshes also run when the page
 * becomes active with a refresh required, and when connectivity returns while the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Bookings;
using QuaveRa.App.Member.Shared.Models.Member;
using QuaveRa.App.Member.Shared.Models.Shared;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Resources.Localization;
using QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.ViewModels.Base;
using QuaveRa.Training.Api.Gateway;
using Prism.AppModel;
using Prism.Navigation;
using Prism.Services;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts
{
    public class IndividualWorkoutsPageViewModel : ViewModelBase
    {
        private const int DefaultShimmerWorkouts = 5;

        private readonly IIndividualWorkoutsService _individualWorkoutsService;
        private readonly IIndividualWorkoutsFilterService _individualWorkoutsFilterService;
        private readonly IDelayService _delayService;
        private readonly IDeviceService _deviceService;

        /// <summary>
        /// Unfiltered result of the last load; Workouts holds the filtered copy shown on screen.
        /// </summary>
        private IList<IndividualWorkoutSummary> _allWorkouts;
        private bool _isInternetAvailable;
        private bool _isLoadingData;
        /// <summary>
        /// True while Workouts holds the blank placeholder entries made by SetupShimmerData;
        /// RefreshDataInternalAsync clears it in its finally block.
        /// </summary>
        private bool _isShimmerAvailable;
        private FitnessTagData _category;
        private IList<IndividualWorkoutSummary> _workouts;
        private ICommand _filterButtonTappedCommand;
        private bool _isFilterButtonEnabled;
        private bool _isFilterButtonVisible;
        private bool _isFavouritesEnabled;

        public bool IsInternetAvailable
        {
            get => _isInternetAvailable;

            private set
            {
                if (_isInternetAvailable == value)
                {
                    return;
                }

                _isInternetAvailable = value;
                OnPropertyChanged(nameof(IsInternetAvailable));
            }
        }

        public bool IsLoadingData
        {
            get => _isLoadingData;

            set
            {
                if (_isLoadingData == value)
                {
                    return;
                }

                _isLoadingData = value;
                OnPropertyChanged(nameof(IsLoadingData));
            }
        }

        public bool IsShimmerAvailable
        {
            get => _isShimmerAvailable;

            set
            {
                if (_isShimmerAvailable == value)
                {
                    return;
                }

                _isShimmerAvailable = value;
                OnPropertyChanged(nameof(IsShimmerAvailable));
            }
        }

        public FitnessTagData Category
        {
            get => _category;

            private set
            {
                // Uses static object.Equals, so two nulls count as equal and no change
                // notification is raised.
                if (Equals(_category, value))
                {
                    return;
                }

                _category = value;
                OnPropertyChanged(nameof(Category));
            }
        }

        public IList<IndividualWorkoutSummary> Workouts
        {
            get => _workouts;
            set
            {
                if (Equals(Workouts, value))
                {
                    return;
                }

                _workouts = value;
                OnPropertyChanged(nameof(Workouts));
            }
        }

        public ICommand WorkoutTappedCommand { get; }

        public ICommand FavouriteTappedCommand { get; }

        public ICommand FilterButtonTappedCommand
        {
            get => _filterButtonTappedCommand;
            set
            {
                if (Equals(_filterButtonTappedCommand, value))
                {
                    return;
                }

                _filterButtonTappedCommand = value;
                OnPropertyChanged(nameof(FilterButtonTappedCommand));
            }
        }

        public ICommand CollectionViewNotificationCommand { get; }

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
                OnPropertyChanged(nameof(IsFilterButtonEnabled));
            }
        }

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
                OnPropertyChanged(nameof(IsFilterButtonVisible));
            }
        }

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
                OnPropertyChanged(nameof(IsFavouritesEnabled));
            }
        }

        public IndividualWorkoutsPageViewModel(
            IIndividualWorkoutsService individualWorkoutsService,
            IIndividualWorkoutsFilterService individualWorkoutsFilterService,
            IDelayService delayService,
            IDeviceService deviceService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _individualWorkoutsService = individualWorkoutsService;
            _individualWorkoutsFilterService = individualWorkoutsFilterService;
            _delayService = delayService;
            _deviceService = deviceService;

            // The command can run only when neither IsBusy nor IsLoadingData is set, and it
            // re-checks that whenever either property changes, so taps during a load are ignored.
            WorkoutTappedCommand = this.HandledByPrismAsync<IndividualWorkoutSummary>(
                WorkoutTappedAsync,
                w => !IsBusy && !IsLoadingData)
                .ObservesProperty(() => IsLoadingData)
                .ObservesProperty(() => IsBusy);

            FavouriteTappedCommand = this.HandledByPrismAsync<IndividualWorkoutSummary>(
                FavouriteTappedAsync,
                w => !IsBusy && !IsLoadingData)
                .ObservesProperty(() => IsLoadingData)
                .ObservesProperty(() => IsBusy);

            // The same command is used for the hardware back button, so both back paths behave
            // alike.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;

            // Starting state: the page assumes it is online, and the filter button is shown and
            // enabled until the collection view reports otherwise.
            IsInternetAvailable = true;
            IsFilterButtonEnabled = true;
            IsFilterButtonVisible = true;

            // Favourites depend only on the feature switch, which is read once here at
            // construction.
            IsFavouritesEnabled = FeatureSwitchProvider.Training.IndividualWorkouts.EnableFavourites;

            FilterButtonTappedCommand = HandledByPrismAsync(
                FilterButtonTappedAsync,
                () => !IsBusy && !IsLoadingData)
                .ObservesProperty(() => IsLoadingData)
                .ObservesProperty(() => IsBusy);

            CollectionViewNotificationCommand = this.HandledByPrism<object>(CollectionViewNotificationAsync);
        }

        private async Task FilterButtonTappedAsync()
        {
            // Passes the full unfiltered list, not Workouts, so the filter page can offer choices
            // drawn from every loaded workout.
            var parameters = new NavigationParameters
            {
                { "FilterService", _individualWorkoutsFilterService },
                { "FilterData", _allWorkouts }
            };
            await OnNavigateModalRequest("IndividualWorkoutsFilterPage", parameters);
        }

        private void CollectionViewNotificationAsync(object value)
        {
            // Only int payloads are acted on. A negative count shows and enables the filter
            // button; zero or more hides and disables it. For example, 3 hides it and -1 shows it.
            if (value is int itemsRemaining)
            {
                IsFilterButtonVisible = itemsRemaining < 0;
                IsFilterButtonEnabled = IsFilterButtonVisible;
            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Reset first so a category from an earlier navigation never lingers; with no
            // "Category" parameter the service is later queried with a null category.
            Category = null;
            if (parameters != null && parameters.TryGetValue("Category", out string selectedCategoryId))
            {
                Category = new FitnessTagData
                {
                    Id = selectedCategoryId
                };
            }

            // Placeholders and the loading flag are set before any data arrives, so the list is
            // not empty while the first load runs.
            IsLoadingData = true;
            SetupShimmerData();

            // Clearing here means the Apply call in RefreshDataInternalAsync starts from an empty
            // filter state on every fresh visit to the page.
            _individualWorkoutsFilterService.Clear();

            // After a short delay the refresh is started fire-and-forget, so initialization
            // returns without waiting for the workout data.
            await _delayService.Delay(10);
            FireAndForgetStatusHelper.Run(RefreshDataAsync());
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // Only a "RefreshData" parameter triggers the completion update; other returns to the
            // page leave the list as it is.
            if (parameters?.ContainsKey("RefreshData") == true)
            {
                await UpdateCompletedWorkouts();
            }

            await base.OnNavigatedToAsync(parameters);
        }

        /// <summary>
        /// Fetches the category's workouts again and sets IsCompleted on the matching displayed
        /// item, matched by WorkoutId with the first match taken. Items are only ever set to
        /// completed, never cleared, and the list itself is not replaced.
        /// </summary>
        private async Task UpdateCompletedWorkouts()
        {
            var workouts = await _individualWorkoutsService.GetWorkoutsForCategory(Category);
            if (workouts == null)
            {
                return;
            }

            foreach (var workout in workouts.Where(w => w.IsCompleted))
            {
                var completed = Workouts.FirstOrDefault(w => w.WorkoutId == workout.WorkoutId);
                if (completed != null)
                {
                    completed.IsCompleted = true;
                }
            }
        }

        private Task WorkoutTappedAsync(IndividualWorkoutSummary workout)
        {
            if (workout == null)
            {
                // A null item completes at once without navigating or changing IsBusy.
                return Task.FromResult(false);
            }

            IsBusy = true;

            try
            {
                const string navigateTo = "TrainingPlansWorkoutPage";
                var parameters = new NavigationParameters
                {
                    {
                        "trainingPlanWorkoutData", new WorkoutPageParameters
                        {
                            IndividualWorkoutCategory = Category,
                            IndividualWorkoutSummary = workout,
                            WorkoutType = TrainingWorkoutType.Individual
                        }
                    }
                };
                return OnNavigateRequest(navigateTo, parameters);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private Task FavouriteTappedAsync(IndividualWorkoutSummary workout)
        {
            if (workout == null)
            {
                return Task.FromResult(false);
            }

            // The returned task is the service's toggle call, so the command completes when the
            // toggle finishes.
            return _individualWorkoutsService.ToggleFavouriteStatusAsync(workout);
        }

        private Task RefreshDataAsync()
        {
            // Task.Run moves the whole load onto a thread-pool thread, so the property changes
            // below are raised from there.
            return Task.Run(async () => { await RefreshDataInternalAsync(); });
        }

        private async Task RefreshDataInternalAsync()
        {
            IsLoadingData = true;
            IsInternetAvailable = true;

            try
            {
                // When placeholders are already shown, for example from OnInitializeAsync, they
                // are kept. Otherwise Android gets five blank entries, and other platforms get a
                // one-slot array whose single element is null.
                if (!IsShimmerAvailable)
                {
                    if (_deviceService.RuntimePlatform == RuntimePlatform.Android)
                    {
                        SetupShimmerData();
                    }
                    else
                    {
                        Workouts = new IndividualWorkoutSummary[1];
                    }
                }

                _allWorkouts = await _individualWorkoutsService.GetWorkoutsForCategory(Category);
                // A null result while offline marks the internet as unavailable and shows an empty
                // list. The early return still runs the finally block, so the loading and
                // placeholder flags are reset.
                if (_allWorkouts == null && !IsNetworkAvailable)
                {
                    IsInternetAvailable = false;
                    Workouts = new List<IndividualWorkoutSummary>();
                    return;
                }

                // Copies the filtered result into a new list, leaving _allWorkouts unfiltered for
                // the filter page.
                Workouts = _individualWorkoutsFilterService.Apply(_allWorkouts).ToList();
            }
            finally
            {
                IsLoadingData = false;
                IsShimmerAvailable = false;
            }
        }

        protected override async Task OnIsActiveChangedAsync()
        {
            if (IsActive && IsRefreshOnActiveRequired)
            {
                await RefreshDataAsync();
            }

            await base.OnIsActiveChangedAsync();
        }

        protected override Task OnNetworkConnectivityChangedAsync(NetworkConnectivityChangedEventArgs args)
        {
            // Workouts?.Any() == false holds only for a non-null, empty list; a null Workouts
            // yields null and no refresh runs. For example, an empty list plus a reconnect
            // triggers a reload, while any loaded items suppress it.
            return Workouts?.Any() == false && args.IsConnected
                ? RefreshDataAsync()
                : Task.CompletedTask;
        }

        private void SetupShimmerData()
        {
            // Five blank summaries act as loading placeholders; the flag set next tells
            // RefreshDataInternalAsync not to replace them.
            Workouts = new[]
            {
                new IndividualWorkoutSummary(),
                new IndividualWorkoutSummary(),
                new IndividualWorkoutSummary(),
                new IndividualWorkoutSummary(),
                new IndividualWorkoutSummary()
            };
            IsShimmerAvailable = true;
        }
    }
}
