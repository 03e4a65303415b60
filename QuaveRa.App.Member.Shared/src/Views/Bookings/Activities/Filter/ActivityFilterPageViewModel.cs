/*
 * Backs the activity filter screen: it loads the stored active filter, or a default built from the
 * member's home gym, into the activity filter service, and keeps the resulting editable options in
 * the shared filter data provider. Gym, time, activity, instructor and category choices are made
 * on separate pages reached by navigation; on returning, the provider's options are re-applied.
 * Each reload goes through BeginUpdateFilters, which raises IsUpdating, runs the work alongside a
 * short delay, then rebinds the lists and result count on the UI thread. The booking-induction
 * flag chooses the filter store scope and hides the activity, category and footer sections.
 */
using FilterOption = QuaveRa.App.Member.Shared.Models.Activities.FilterOption;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Contracts.DataTransfer;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Services.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter
{
    [ResourceClassAttribute(Category = "ClassFilterPageText")]
    public class ActivityFilterPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Passed to the delay service and awaited together with the update work, so an update
        /// lasts at least this long and the busy state does not flash on and off when the work
        /// finishes quickly.
        /// </summary>
        private const int UiFlickerDelay = 250;

        private readonly ICachedMemberClient _memberClient;
        private readonly IActiveFilterService _activeFilterService;
        private readonly IFavoriteFilterService _favoriteFilterService;
        private readonly IRecentSavedFilterService _recentSavedFilterService;
        private readonly IActivityFilterService _activityFilterService;
        /// <summary>
        /// Holds the current editable filter options; this view model reads, replaces and
        /// re-applies its FilterOptions rather than keeping its own copy.
        /// </summary>
        private readonly IActivityFilterDataProvider _activityFilterDataProvider;
        private readonly IDelayService _delayService;

        #region Public Properties

        private ObservableCollection<FilterOptionModel> gyms;
        public ObservableCollection<FilterOptionModel> Gyms
        {
            get => gyms;
            set
            {
                // Equals on two collections compares references, so notification fires only for a
                // new instance; UpdateBindingsFromFilterOptions always builds new collections, so
                // every refresh is announced.
                if (Equals(Gyms, value))
                    return;

                gyms = value;
                OnPropertyChanged(nameof(Gyms));
            }
        }

        private ObservableCollection<FilterOptionModel> activities;
        public ObservableCollection<FilterOptionModel> Activities
        {
            get => activities;
            set
            {
                if (Equals(Activities, value))
                    return;

                activities = value;
                OnPropertyChanged(nameof(Activities));
            }
        }

        private ObservableCollection<FilterOptionModel> instructors;
        public ObservableCollection<FilterOptionModel> Instructors
        {
            get => instructors;
            set
            {
                if (Equals(Instructors, value))
                    return;

                instructors = value;
                OnPropertyChanged(nameof(Instructors));
            }
        }

        private ObservableCollection<FilterOptionModel> categories;
        public ObservableCollection<FilterOptionModel> Categories
        {
            get => categories;
            set
            {
                if (Equals(Categories, value))
                    return;

                categories = value;
                OnPropertyChanged(nameof(Categories));
            }
        }

        private bool hideUnavailableActivities;
        public bool HideUnavailableActivities
        {
            get => hideUnavailableActivities;
            set
            {
                if (hideUnavailableActivities == value)
                    return;

                hideUnavailableActivities = value;
                OnPropertyChanged(nameof(HideUnavailableActivities));
            }
        }

        private TimeRange activityTimes;
        public TimeRange ActivityTimes
        {
            get => activityTimes;
            set
            {
                if (Equals(activityTimes, value))
                    return;

                activityTimes = value;
                OnPropertyChanged(nameof(ActivityTimes));
            }
        }

        private DelegateCommand filterByGymCommand;
        public DelegateCommand FilterByGymCommand
        {
            get => filterByGymCommand;
            set
            {
                if (Equals(filterByGymCommand, value))
                    return;

                filterByGymCommand = value;
                OnPropertyChanged(nameof(FilterByGymCommand));
            }
        }

        private DelegateCommand filterByTimeCommand;
        public DelegateCommand FilterByTimeCommand
        {
            get => filterByTimeCommand;
            set
            {
                if (Equals(filterByTimeCommand, value))
                    return;

                filterByTimeCommand = value;
                OnPropertyChanged(nameof(FilterByTimeCommand));
            }
        }

        private DelegateCommand filterByActivityCommand;
        public DelegateCommand FilterByActivityCommand
        {
            get => filterByActivityCommand;
            set
            {
                if (Equals(filterByActivityCommand, value))
                    return;

                filterByActivityCommand = value;
                OnPropertyChanged(nameof(FilterByActivityCommand));
            }
        }

        private DelegateCommand filterByInstructorCommand;
        public DelegateCommand FilterByInstructorCommand
        {
            get => filterByInstructorCommand;
            set
            {
                if (Equals(filterByInstructorCommand, value))
                    return;

                filterByInstructorCommand = value;
                OnPropertyChanged(nameof(FilterByInstructorCommand));
            }
        }

        private DelegateCommand filterByCategoryCommand;
        public DelegateCommand FilterByCategoryCommand
        {
            get => filterByCategoryCommand;
            set
            {
                if (Equals(filterByCategoryCommand, value))
                    return;

                filterByCategoryCommand = value;
                OnPropertyChanged(nameof(FilterByCategoryCommand));
            }
        }

        private DelegateCommand hideUnavailableCommand;
        public DelegateCommand HideUnavailableCommand
        {
            get => hideUnavailableCommand;
            set
            {
                if (Equals(hideUnavailableCommand, value))
                    return;

                hideUnavailableCommand = value;
                OnPropertyChanged(nameof(HideUnavailableCommand));
            }
        }

        private DelegateCommand saveAsFavouriteCommand;
        public DelegateCommand SaveAsFavouriteCommand
        {
            get => saveAsFavouriteCommand;
            set
            {
                if (Equals(saveAsFavouriteCommand, value))
                    return;

                saveAsFavouriteCommand = value;
                OnPropertyChanged(nameof(SaveAsFavouriteCommand));
            }
        }

        private DelegateCommand confirmCommand;
        public DelegateCommand ConfirmCommand
        {
            get => confirmCommand;
            set
            {
                if (Equals(confirmCommand, value))
                    return;

                confirmCommand = value;
                OnPropertyChanged(nameof(ConfirmCommand));
            }
        }

        private DelegateCommand resetFiltersCommand;
        public DelegateCommand ResetFiltersCommand
        {
            get => resetFiltersCommand;
            set
            {
                if (Equals(resetFiltersCommand, value))
                    return;

                resetFiltersCommand = value;
                OnPropertyChanged(nameof(ResetFiltersCommand));
            }
        }

        private string searchResultsTotal;
        public string SearchResultsTotal
        {
            get => searchResultsTotal;
            set
            {
                // Ordinal comparison skips the change notification when the same count text is set
                // again.
                if (string.Equals(searchResultsTotal, value, StringComparison.Ordinal))
                    return;

                searchResultsTotal = value;
                OnPropertyChanged(nameof(SearchResultsTotal));
            }
        }

        private bool isUpdating;
        public bool IsUpdating
        {
            get => isUpdating;
            set
            {
                if (isUpdating == value)
                    return;

                isUpdating = value;

                // IsNotUpdating has no setter of its own, so it is announced here; Confirm and
                // Reset observe it and are disabled while an update runs.
                OnPropertyChanged(nameof(IsNotUpdating));
                OnPropertyChanged(nameof(IsUpdating));
            }
        }

        #endregion

        private bool IsNotUpdating => !IsUpdating;

        /// <summary>
        /// Used when exactly one result is found; the multiple-results format below receives the
        /// count as its first format argument.
        /// </summary>
        [ResourceString]
        private readonly string _searchResultsTotalSingleClass = null;

        [ResourceString]
        private readonly string _searchResultsTotalMultipleClassesTextFormat = null;

        private string pageTitle;
        [ResourceString]
        public override string PageTitle
        {
            get => pageTitle;
            set
            {
                if (string.Equals(pageTitle, value, StringComparison.Ordinal))
                    return;

                pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        private bool activitiesIsVisible;
        public bool ActivitiesIsVisible
        {
            get => activitiesIsVisible;
            set
            {
                if (activitiesIsVisible == value)
                    return;

                activitiesIsVisible = value;
                OnPropertyChanged(nameof(ActivitiesIsVisible));
            }
        }

        private bool categoriesIsVisible;
        public bool CategoriesIsVisible
        {
            get => categoriesIsVisible;
            set
            {
                if (categoriesIsVisible == value)
                    return;

                categoriesIsVisible = value;
                OnPropertyChanged(nameof(CategoriesIsVisible));
            }
        }

        private bool footerIsVisible;
        public bool FooterIsVisible
        {
            get => footerIsVisible;
            set
            {
                if (footerIsVisible == value)
                    return;

                footerIsVisible = value;
                OnPropertyChanged(nameof(FooterIsVisible));
            }
        }

        /// <summary>
        /// A field rather than a property because it is the out target of TryGetValue in
        /// OnInitializeAsync.
        /// </summary>
        public bool FromBookingInductionPage = false;

        #region Constructors

        public ActivityFilterPageViewModel(
                ICachedMemberClient memberClient,
                IActiveFilterService activeFilterService,
                IFavoriteFilterService favoriteFilterService,
                IRecentSavedFilterService recentSavedFilterService,
                IActivityFilterService activityFilterService,
                IActivityFilterDataProvider activityFilterDataProvider,
                IViewModelBaseServices baseViewModelServices,
                IDelayService delayService)
            : base(baseViewModelServices)
        {
            _memberClient = memberClient;
            _activeFilterService = activeFilterService;
            _recentSavedFilterService = recentSavedFilterService;
            _favoriteFilterService = favoriteFilterService;
            _activityFilterService = activityFilterService;
            _activityFilterDataProvider = activityFilterDataProvider;
            _delayService = delayService;

            CloseCommand = HandledByPrismAsync(CloseAsync);
            OnHardwareBackButton = CloseCommand;
            FilterByGymCommand = HandledByPrismAsync(FilterByGymAsync);
            FilterByTimeCommand = HandledByPrismAsync(FilterByTimeAsync);
            FilterByActivityCommand = HandledByPrismAsync(FilterByActivityAsync);
            FilterByInstructorCommand = HandledByPrismAsync(FilterByInstructorAsync);
            FilterByCategoryCommand = HandledByPrismAsync(FilterByCategoryAsync);
            HideUnavailableCommand = HandledByPrismAsync(HideUnavailableAsync);
            SaveAsFavouriteCommand = HandledByPrismAsync(SaveAsFavouriteAsync);
            // Both commands re-check IsNotUpdating when it is announced, so they cannot run while
            // BeginUpdateFilters is still loading.
            ConfirmCommand = HandledByPrismAsync(ConfirmAsync).ObservesCanExecute(() => IsNotUpdating);
            ResetFiltersCommand = HandledByPrismAsync(ResetFiltersAsync).ObservesCanExecute(() => IsNotUpdating);

            // Set once here, before any filter call this view model makes through the service.
            _activityFilterService.ExcludeGymSlots = true;
        }

        #endregion Constructors

        #region Event Handlers

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Read before anything else because GetActiveSearchOrDefault and the visibility flags
            // below depend on it.
            parameters.TryGetValue<bool>("FromBookingInductionPage", out FromBookingInductionPage);

            await base.OnInitializeAsync(parameters);

            var savedFilter = await GetActiveSearchOrDefault();

            ActivitiesIsVisible = !FromBookingInductionPage;
            CategoriesIsVisible = !FromBookingInductionPage;
            FooterIsVisible = !FromBookingInductionPage;

            // Not awaited: initialization returns while the filter loads, with IsUpdating true
            // until UpdateFiltersAsync finishes.
            BeginUpdateFilters(async () =>
            {
                await _activityFilterService.SetFilterAsync(savedFilter.Filter);
                _activityFilterDataProvider.FilterOptions = await _activityFilterService.GetFilterOptionsAsync();
            });
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // Only a back navigation, such as returning from one of the filter sub-pages,
            // re-applies the provider's current options through the service and stores the
            // returned set.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                BeginUpdateFilters(async () =>
                {
                    _activityFilterDataProvider.FilterOptions = await _activityFilterService.ApplyFilterOptionsAsync(_activityFilterDataProvider.FilterOptions);
                });
            }
        }
        #endregion Event Handlers

        #region Private Methods
        /// <summary>
        /// Copies into fresh collections and a fresh TimeRange so each setter sees a new instance
        /// and raises its change notification.
        /// </summary>
        private void UpdateBindingsFromFilterOptions(ActivityFilterEditableOptionsModel filterOptions)
        {
            Gyms = new ObservableCollection<FilterOptionModel>(filterOptions.Gyms);
            ActivityTimes = new TimeRange(filterOptions.ActivityTimes.Start, filterOptions.ActivityTimes.End);
            Activities = new ObservableCollection<FilterOptionModel>(filterOptions.ActivityNames);
            Instructors = new ObservableCollection<FilterOptionModel>(filterOptions.Instructors);
            Categories = new ObservableCollection<FilterOptionModel>(filterOptions.Categories);
            HideUnavailableActivities = filterOptions.HideUnavailableActivities;
        }

        private async Task UpdateSearchResultsAsync()
        {
            // Bindings are refreshed from the provider before querying, so the lists and the count
            // shown come from the same options.
            UpdateBindingsFromFilterOptions(_activityFilterDataProvider.FilterOptions);

            IList<MemberScheduledActivity> activities = await _activityFilterService.GetScheduledActivitiesAsync();

            // Example: 1 result gives the uppercased single-class text; 0 or 5 results put 0 or 5
            // into the uppercased multiple-classes format.
            var totalSlots = activities.Count();

            SearchResultsTotal = totalSlots == 1
                ? _searchResultsTotalSingleClass.ToUpper()
                : string.Format(_searchResultsTotalMultipleClassesTextFormat.ToUpper(), totalSlots);
        }

        /// <summary>
        /// Closes this modal page; also bound to the hardware back button in the constructor.
        /// </summary>
        private Task CloseAsync()
            => OnNavigateBackModalRequest();

        private Task FilterByGymAsync()
            => OnNavigateRequest("ActivityFilterByGymPage");

        private Task FilterByTimeAsync()
            => OnNavigateRequest("ActivityFilterByTimePage");

        private Task FilterByActivityAsync()
            => OnNavigateRequest("ActivityFilterByActivityPage");

        private Task FilterByInstructorAsync()
            => OnNavigateRequest("ActivityFilterByInstructorPage");

        private Task FilterByCategoryAsync()
            => OnNavigateRequest("ActivityFilterByCategoryPage");

        /// <summary>
        /// Stores the service's current filter as a favourite, then opens the favourites page
        /// modally.
        /// </summary>
        private async Task SaveAsFavouriteAsync()
        {
            var activeFilter = await _activityFilterService.GetFilterAsync();
            var saveFilter = new SavedActivitySearchFilter { Filter = activeFilter };
            await _favoriteFilterService.SaveFilterAsync(saveFilter, false);
            await OnNavigateModalRequest("ActivitySearchFavouritesPage");
        }

        private async Task ConfirmAsync()
        {
            // Saving first ensures the active and recent stores hold the filter before the modal
            // is closed.
            await SaveFiltersAsync();
            await OnNavigateBackModalRequest();
        }

        private async Task HideUnavailableAsync()
        {
            // The toggle's bound value is copied into the provider's options before they are
            // applied. This path calls UpdateSearchResultsAsync directly, so IsUpdating is not
            // raised and no delay is added.
            _activityFilterDataProvider.FilterOptions.HideUnavailableActivities = HideUnavailableActivities;
            _activityFilterDataProvider.FilterOptions = await _activityFilterService.ApplyFilterOptionsAsync(_activityFilterDataProvider.FilterOptions);

            await UpdateSearchResultsAsync();

        }

        private async Task ResetFiltersAsync()
        {

            // Clears both the active and the recent stores for the current scope; the update below
            // then saves the default filter into both again through SaveFiltersAsync.
            await _activeFilterService.ClearTempAndPersistentFiltersAsync(FromBookingInductionPage);
            await _recentSavedFilterService.ClearTempAndPersistentFiltersAsync(FromBookingInductionPage);

            var defaultFilter = await GetDefaultSearch(FromBookingInductionPage);

            BeginUpdateFilters(async () =>
            {
                await _activityFilterService.SetFilterAsync(defaultFilter.Filter);
                _activityFilterDataProvider.FilterOptions = await _activityFilterService.GetFilterOptionsAsync();

                await SaveFiltersAsync();
            });
        }

        /// <summary>
        /// Returns the first stored active filter when any exist, otherwise a default one.
        /// </summary>
        private async Task<SavedActivitySearchFilter> GetActiveSearchOrDefault()
        {
            var activeFilters = await _activeFilterService.GetAllSavedFiltersAsync(FromBookingInductionPage);

            return !activeFilters.Any()
                ? await GetDefaultSearch(FromBookingInductionPage)
                : activeFilters.First();
        }

        /// <summary>
        /// When member details are returned, the filter is limited to the member's home gym; with a
        /// null member the new filter is returned unchanged.
        /// </summary>
        private async Task<SavedActivitySearchFilter> GetDefaultSearch(bool isBookingInduction = false)
        {
            var filter = new SavedActivitySearchFilter();
            var member = await _memberClient.GetMemberDetailsAsync();

            if (member != null)
            {
                filter.Filter.Gyms = new List<FilterOption>
                {
                    new FilterOption
                    {
                        Id = member.HomeGym.Id,
                        Name = member.HomeGym.Name
                    }
                };
            }

            return filter;
        }

        /// <summary>
        /// The filter is added to the recent store, then the active store is cleared before saving,
        /// so the active store holds only this filter and GetActiveSearchOrDefault's First picks it
        /// up next time.
        /// </summary>
        private async Task SaveFiltersAsync()
        {
            var activeFilter = await _activityFilterService.GetFilterAsync();
            var saveFilter = new SavedActivitySearchFilter { Filter = activeFilter };
            await _recentSavedFilterService.SaveFilterAsync(saveFilter, FromBookingInductionPage);

            await _activeFilterService.ClearTempAndPersistentFiltersAsync(FromBookingInductionPage);
            await _activeFilterService.SaveFilterAsync(saveFilter, FromBookingInductionPage);
        }

        /// <summary>
        /// IsUpdating is set synchronously so Confirm and Reset disable at once; the update task is
        /// handed to the helper instead of being awaited, so callers return immediately.
        /// </summary>
        private void BeginUpdateFilters(Func<Task> updateTask)
        {
            IsUpdating = true;

            FireAndForgetStatusHelper.Run(UpdateFiltersAsync(updateTask));
        }

        private async Task UpdateFiltersAsync(Func<Task> updateTask)
        {
            try
            {
                // Waits for both the update and the minimum delay, then rebinds on the UI thread
                // because the bound collections and text are replaced there.
                await FireAndForgetStatusHelper.WhenAll(updateTask.Invoke(), _delayService.Delay(UiFlickerDelay));
                await ExecuteOnUIThreadAsync(async () =>
                {
                    await UpdateSearchResultsAsync();
                });
            }
            finally
            {
                // Runs even if the update or search throws, so the Confirm and Reset commands are
                // always re-enabled.
                await ExecuteOnUIThreadAsync(() => IsUpdating = false);
            }
        }

        #endregion
    }
}
