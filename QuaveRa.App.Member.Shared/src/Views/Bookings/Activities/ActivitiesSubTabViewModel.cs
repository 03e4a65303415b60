/*
 * Drives the bookings activities list: it loads a saved or default activity search, filters the
 * fetched activities, groups them by day for display and saves the filter back as the active one.
 * Navigation picks one of three entry paths. Each path sets _savedFilter, then calls
 * LoadSavedFilter, which fetches the base activities for the filter's gyms and the options they
 * offer, and then calls FilterActivitiesAsync, which rebuilds SearchResults and persists the
 * filter. LoadSavedFilter must run before FilterActivitiesAsync, because filtering reads
 * _baseSearchResults and saving reads _filterOptions. Activity updates, account resets, filter
 * changes from another screen, a foreground push notification and pull-to-refresh all rerun this
 * same sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Effects;
using QuaveRa.App.Member.Shared.Accessibility;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Services.ActivityShortcut;
using QuaveRa.App.Member.Shared.WellKnown;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities
{
    [ResourceClass(Category = "ClassSearchResultsPageText")]
    public class ActivitiesSubTabViewModel : SubTabViewModel
    {
        /// <summary>
        /// Passed to GenerateSearchResultSet as the day count for the grouped result set; how it
        /// limits the groups is up to the search service.
        /// </summary>
        private const int NumberOfDaysInSearchWindow = 15;

        protected readonly IActivitySearchService _activitySearchService;

        protected readonly ICachedMemberClient _memberClient;
        protected readonly IActiveFilterService _activeFilterService;
        private readonly IActivityShortcutService _activityShortcutService;
        private readonly IAccessibilityInfoProvider _accessibilityInfoProvider;
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly ActivityUpdatedEvent _activityUpdatedEvent;
        /// <summary>
        /// Unfiltered activities for the gyms of the loaded filter, set by LoadSavedFilter. It
        /// stays null until the first load, and the push and account-reset handlers use that null
        /// to skip refreshing.
        /// </summary>
        protected IList<MemberScheduledActivity> _baseSearchResults;

        /// <summary>
        /// The saved filter most recently loaded. Refresh and activity-update handlers reload from
        /// it, so it must be set before RefreshFilterRequest runs.
        /// </summary>
        private SavedActivitySearchFilter _savedFilter;
        /// <summary>
        /// Working copy of _savedFilter.Filter in which empty category, name and instructor
        /// selections have been expanded to every available option.
        /// </summary>
        protected ActivitySearchFilter _filter;
        /// <summary>
        /// Options offered by _baseSearchResults; GetActivitiesSearchFilterToSave compares
        /// selections against these to decide what to store.
        /// </summary>
        protected ActivitySearchFilterOptions _filterOptions;

        private string _pageTitle;
        private bool _isFilterButtonEnabled;
        private bool _isFilterButtonVisible;
        private IList<GroupedActivitiesByDay> _searchResults;
        private bool _isRefreshing;
        private bool _isInitialLoading;
        private bool _isNoGymClassesTileEnabled;
        private DelegateCommand<object> _listViewNotificationCommand;
        private ScrollToEffectArgs _scrollToEffectArgs;

        [ResourceString]
        public override string PageTitle { get => _pageTitle; set { if(string.Equals(_pageTitle, value, StringComparison.Ordinal))return; _pageTitle = value; RaisePropertyChanged(nameof(PageTitle)); } }
        public bool IsFilterButtonEnabled { get => _isFilterButtonEnabled; set { if (_isFilterButtonEnabled == value) return; _isFilterButtonEnabled = value; RaisePropertyChanged(nameof(IsFilterButtonEnabled)); } }
        public bool IsFilterButtonVisible { get => _isFilterButtonVisible; set { if (_isFilterButtonVisible == value) return; _isFilterButtonVisible = value; RaisePropertyChanged(nameof(IsFilterButtonVisible)); } }
        /// <summary>
        /// Also raises the two availability flags, because both are computed from this list.
        /// </summary>
        public IList<GroupedActivitiesByDay> SearchResults { get => _searchResults; set { if (Equals(SearchResults, value)) return; _searchResults = value; RaisePropertyChanged(nameof(IsSearchResultsAvailable)); RaisePropertyChanged(nameof(IsNoSearchResultsAvailable)); RaisePropertyChanged(nameof(SearchResults)); } }
        public bool IsRefreshing { get => _isRefreshing; set { if (_isRefreshing == value) return; _isRefreshing = value; RaisePropertyChanged(nameof(IsRefreshing)); } }
        /// <summary>
        /// Also raises the two availability flags, because both read this value.
        /// </summary>
        public bool IsInitialLoading { get => _isInitialLoading; set { if (_isInitialLoading == value) return; _isInitialLoading = value; RaisePropertyChanged(nameof(IsSearchResultsAvailable)); RaisePropertyChanged(nameof(IsNoSearchResultsAvailable)); RaisePropertyChanged(nameof(IsInitialLoading)); } }
        public bool IsNoGymClassesTileEnabled { get => _isNoGymClassesTileEnabled; set { if (_isNoGymClassesTileEnabled == value) return; _isNoGymClassesTileEnabled = value; RaisePropertyChanged(nameof(IsNoGymClassesTileEnabled)); } } 
        /// <summary>
        /// Null or empty results count as no results, and during the initial load this is false
        /// whatever the list holds.
        /// </summary>
        public bool IsSearchResultsAvailable => !IsInitialLoading && SearchResults?.Any() == true;
        /// <summary>
        /// While loading, both this and IsSearchResultsAvailable are false, so neither the list nor
        /// the empty state is shown.
        /// </summary>
        public bool IsNoSearchResultsAvailable => !IsInitialLoading && !IsSearchResultsAvailable;

        /// <summary>
        /// Exposes the filter in its saved form, where full selections are collapsed to empty
        /// arrays. It is null until a filter has been loaded, and FilterActivitiesAsync raises its
        /// change notification after each load.
        /// </summary>
        public ActivitySearchFilter Filter => GetActivitiesSearchFilterToSave()?.Filter;

        public DelegateCommand<MemberScheduledActivity> NavigateToActivityDetail { get; }
        public DelegateCommand ShowFilterCommand { get; }
        public DelegateCommand RefreshFilter { get; }
        public DelegateCommand DigitalClassesCommand { get; }
        public DelegateCommand<string> ScrollToDate { get; }
        public DelegateCommand<object> ListViewNotificationCommand { get => _listViewNotificationCommand; set { if(Equals(ListViewNotificationCommand, value))return; _listViewNotificationCommand = value; RaisePropertyChanged(nameof(ListViewNotificationCommand)); } }
        public ScrollToEffectArgs ScrollToEffectArgs { get => _scrollToEffectArgs; set { if(Equals(_scrollToEffectArgs, value))return; _scrollToEffectArgs = value; RaisePropertyChanged(nameof(ScrollToEffectArgs)); } } 

        public ActivitiesSubTabViewModel(IActivitySearchService activitySearchService,
                                         ICachedMemberClient memberClient,
                                         IActiveFilterService activeFilterService,
                                         IEventAggregator eventAggregator,
                                         IActivityShortcutService activityShortcutService,
                                         IAccessibilityInfoProvider accessibilityInfoProvider,
                                         ICachedBookingClient cachedBookingClient,
                                         IViewModelBaseServices viewModelBaseServices) : base(viewModelBaseServices)
        {
            _activitySearchService = activitySearchService;
            _memberClient = memberClient;
            _activeFilterService = activeFilterService;
            _activityShortcutService = activityShortcutService;
            _accessibilityInfoProvider = accessibilityInfoProvider;
            _cachedBookingClient = cachedBookingClient;
            _activityUpdatedEvent = eventAggregator.GetEvent<ActivityUpdatedEvent>();

            // Each of these three events can lead to reloading the results through LoadSavedFilter
            // and FilterActivitiesAsync.
            this.SubscribeToEvent<ActivityUpdatedEvent, ScheduledActivityUpdatedEventArgs>(HandleActivityUpdateEvent);
            this.SubscribeToEventTaskBool<MemberAccountDetailsResetEvent>(HandleMemberAccountDetailsResetEvent);
            this.SubscribeToEvent<ActivitySearchFilterChangedEvent>(HandleFilterChangedEventAsync);

            NavigateToActivityDetail = this.HandledByPrismAsync<MemberScheduledActivity>(NavigateToActivityDetailPageRequest);
            ShowFilterCommand = this.HandledByPrismAsync(ShowFilterAsync);
            RefreshFilter = this.HandledByPrismAsync(RefreshFilterRequest);
            ScrollToDate = this.HandledByPrism<string>(ScrollToDateRequest);
            ListViewNotificationCommand = this.HandledByPrism<object>(ListViewNotificationAsync);
            // The command can run only while the tile flag is true, and ObservesProperty
            // re-evaluates that whenever the flag changes, including when the next line sets it.
            DigitalClassesCommand = this.HandledByPrismAsync(DigitalClassesAsync, () => IsNoGymClassesTileEnabled).ObservesProperty(() => IsNoGymClassesTileEnabled);
            IsNoGymClassesTileEnabled = FeatureSwitchProvider.Training.DigitalClasses.EnableNoGymClassesTile;
            IsFilterButtonEnabled = true;
            IsFilterButtonVisible = true;

            // Set from construction so the list and empty state stay hidden until the first
            // navigation has finished loading.
            IsInitialLoading = true;
        }

        /// <summary>
        /// VM lifecycle for when the page is navigated to
        /// </summary>
        /// <param name="parameters">Page navigation parameters</param>
        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // The finally block clears IsInitialLoading even if a load throws, so the page does
            // not stay in its loading state.
            try
            {
                IsInitialLoading = true;

                // Log view event
                UserEventService.PostEvent(WellKnownUserEvents.AppBookingsClassesViewed);

                // LoadFilter is checked first, so it wins when both keys are present. If its value
                // is not a SavedActivitySearchFilter, nothing is loaded and the previous state
                // stays.
                if (IsLoadFilterRequest(parameters))
                {
                    var parameter = parameters["LoadFilter"];
                    if (parameter is SavedActivitySearchFilter savedFilter)
                    {
                        _savedFilter = savedFilter;
                        _filter = await LoadSavedFilter(_savedFilter);
                        await FilterActivitiesAsync();
                    }
                }
                else if (IsNewFilterRequest(parameters))
                {
                    // Replaces any current search with the home-gym default.
                    await NewFilterAsync();
                }
                else
                {
                    // Covers null parameters and parameters with neither key.
                    await LoadActiveSearch();
                }
            }
            finally
            {
                IsInitialLoading = false;
            }
        }

        /// <summary>
        /// HandleActivityUpdateEvent - method to handle Activity Updates
        /// </summary>
        /// <param name="scheduledActivityUpdatedEventArgs">Event Arge</param>
        /// <returns>Task</returns>
        public async Task HandleActivityUpdateEvent(ScheduledActivityUpdatedEventArgs scheduledActivityUpdatedEventArgs)
        {
            // Flattens all day groups and takes the first activity whose ScheduledActivity.Id
            // matches the event, so that row can show a loading state while the list reloads.
            MemberScheduledActivity updatedActivity = null;

            //If an Activity has Updated, show loading state on activity
            if (scheduledActivityUpdatedEventArgs != null && SearchResults != null)
            {
                updatedActivity = SearchResults.SelectMany(s => s).FirstOrDefault(c => c.ScheduledActivity.Id == scheduledActivityUpdatedEventArgs.ScheduledActivityId);
                if (updatedActivity != null)
                {
                    updatedActivity.IsUpdating = true;
                }
            }

            // The finally block resets IsUpdating even if the reload fails. Without a saved filter
            // nothing reloads and the flag is only toggled on and off.
            try
            {
                // If we have a save filter, refresh the list 
                if (_savedFilter != null)
                {
                    _filter = await LoadSavedFilter(_savedFilter);
                    await FilterActivitiesAsync();
                }
            }
            finally
            {
                //Remove Loading state from activity
                if (updatedActivity != null)
                {
                    updatedActivity.IsUpdating = false;
                }
            }
        }

        /// <summary>
        /// HandleForegroundPushNotificationAsync - method to handle Activity WaitListPosition Updates
        /// </summary>
        /// <param name="data">Push notification data from event</param>
        /// <returns>Task</returns>
        protected override async Task HandleForegroundPushNotificationAsync(PushNotificationData data)
        {
            // The base handler runs first. A refresh follows only for the ParticipationMovedUp
            // key, and only once results have been loaded at least once.
            await base.HandleForegroundPushNotificationAsync(data);

            if (data.HandlerKey == PushNotificationHandlerKeys.ParticipationMovedUp && _baseSearchResults != null)
            {
                await RefreshFilterRequest();
            }
        }

        /// <summary>
        /// ShowFilterAsync - Show The Filter Modal
        /// </summary>
        protected virtual async Task ShowFilterAsync()
        {
            await base.OnNavigateModalRequest("PgNavigationPage/ActivityFilterPage");
        }

        /// <summary>
        /// SaveActiveFilter - Save the current Filter
        /// </summary>
        protected virtual async Task<bool> SaveActiveFilter()
        {
            // Before any filter has loaded there is nothing to persist, so false is returned and
            // the store is left alone.
            if (_filter == null)
                return false;

            var saveFilter = GetActivitiesSearchFilterToSave();
            // Stores the collapsed form from GetActivitiesSearchFilterToSave, not _filter itself.
            await _activeFilterService.SaveSingleFilterAsync(saveFilter, false);
            return true;
        }

        /// <summary>
        /// GetActiveSearchOrDefault - retrieve the active filter. If null get default options 
        /// </summary>
        /// <returns>Active Filter</returns>
        protected virtual async Task<SavedActivitySearchFilter> GetActiveSearchOrDefault()
        {

            // Only the first saved filter is used as the active search.
            var activeFilters = await _activeFilterService.GetAllSavedFiltersAsync(false);

            if (activeFilters.Count == 0)
            {
                return await GetDefaultSearch();
            }

            return activeFilters[0];
        }

        /// <summary>
        /// GetDefaultSearch - Get The Default Search to Filter to members Gym Only 
        /// </summary>
        /// <returns>Default Filter</returns>
        protected virtual async Task<SavedActivitySearchFilter> GetDefaultSearch()
        {
            var filter = new ActivitySearchFilter();

            // If member details come back null, the new filter keeps whatever Gyms value
            // ActivitySearchFilter starts with.
            var member = await _memberClient.GetMemberDetailsAsync();

            if (member != null)
            {
                // The default search covers only the member's home gym.
                filter.Gyms = new List<FilterOption>
                {
                    new FilterOption { Id = member.HomeGym.Id, Name = member.HomeGym.Name }
                };
            }
            // Each call creates a new Id, so two default searches never share an identity.
            return new SavedActivitySearchFilter { Id = Guid.NewGuid(), Filter = filter };
        }

        /// <summary>
        /// LoadSavedFilter - Load the The Saved Filter
        /// </summary>
        /// <param name="savedFilter">filter to search</param>
        /// <returns>Active filter</returns>
        protected virtual async Task<ActivitySearchFilter> LoadSavedFilter(SavedActivitySearchFilter savedFilter)
        {
            // Fetches activities for the filter's gym ids only. Savedfilter.Filter.Gyms must be
            // non-null here.
            _baseSearchResults = await _activitySearchService.RetrieveActivitiesAsync(savedFilter.Filter.Gyms.Select(a => a.Id).ToArray(), true);
            // Options are derived from the fetched activities, so categories, names and
            // instructors reflect only what those gyms offer.
            _filterOptions = await _activitySearchService.GetFilterOptionsAsync(_baseSearchResults);

            // The expansions below are assigned to the clone, not to savedFilter.Filter.
            var filter =  (ActivitySearchFilter) savedFilter.Filter.Clone();
            // An empty saved selection means "everything", for example saved Categories [] with
            // offered [Yoga, Spin] becomes [Yoga, Spin]. Gyms, times and the hide flag are not
            // expanded.
            filter.Categories = ApplyAllOptionsIfNotSet(filter.Categories, _filterOptions.Categories);
            filter.ActivityNames = ApplyAllOptionsIfNotSet(filter.ActivityNames, _filterOptions.ActivityNames);
            filter.Instructors = ApplyAllOptionsIfNotSet(filter.Instructors, _filterOptions.Instructors);

            return filter;
        }

        /// <summary>
        /// ApplyAllOptionsIfNotSet - Return the allOptions if the filterOptions is empty
        /// </summary>
        /// <param name="filterOptions">filter options</param>
        /// <param name="allOptions">all available options</param>
        /// <returns>Actual or all filter options</returns>
        protected IEnumerable<FilterOption> ApplyAllOptionsIfNotSet(IEnumerable<FilterOption> filterOptions, IEnumerable<FilterOption> allOptions)
        {
            // An existing array is reused instead of being copied. A null filterOptions is not
            // allowed, because Enumerable.ToArray throws on a null source.
            var options = filterOptions as FilterOption[] ?? filterOptions.ToArray();
            // An empty selection yields a copy of all options; otherwise the selection is returned
            // as is.
            return options.Any() == false ? allOptions.ToArray() : options;
        }

        /// <summary>
        /// GetActivitiesSearchFilterToSave - 
        /// Return a new Activities Filter Object
        /// If the users has selected Everything set all filters useing the IsPartialSelection Method
        /// </summary>
        /// <returns>Structured filter to save</returns>
        protected SavedActivitySearchFilter GetActivitiesSearchFilterToSave()
        {
            if (_filter == null)
            {
                return null;
            }

            var filterToSave = new SavedActivitySearchFilter();

            // This reverses the expansion done in LoadSavedFilter: when the selected count equals
            // the offered count, it is stored as an empty array meaning "all". For example, 5 of 5
            // categories is saved as [] and 2 of 5 keeps those 2.
            if (IsPartialSelection(_filterOptions.Categories, _filter.Categories))
            {
                filterToSave.Filter.Categories = _filter.Categories ?? new FilterOption[] { };
            }
            else
            {
                filterToSave.Filter.Categories = new FilterOption[] { };
            }

            if (IsPartialSelection(_filterOptions.Instructors, _filter.Instructors))
            {
                filterToSave.Filter.Instructors = _filter.Instructors ?? new FilterOption[] { };
            }
            else
            {
                filterToSave.Filter.Instructors = new FilterOption[] { };
            }

            if (IsPartialSelection(_filterOptions.ActivityNames, _filter.ActivityNames))
            {
                filterToSave.Filter.ActivityNames = _filter.ActivityNames ?? new FilterOption[] { };
            }
            else
            {
                filterToSave.Filter.ActivityNames = new FilterOption[] { };
            }

            // These three are copied unchanged because LoadSavedFilter never expands them.
            filterToSave.Filter.Gyms = _filter.Gyms;
            filterToSave.Filter.ActivityTimes = _filter.ActivityTimes;
            filterToSave.Filter.HideUnavailableActivities = _filter.HideUnavailableActivities;

            return filterToSave;
        }

        /// <summary>
        /// ListViewNotificationAsync - Triggered by ListView Scrolling
        /// </summary>
        /// <param name="value">Amount of scroll</param>
        private void ListViewNotificationAsync(object value)
        {
            // Ignored during the initial load. A negative integer shows and enables the filter
            // button, while zero or a positive one hides and disables it; values that are not
            // integers do nothing.
            if (!IsInitialLoading && value is int valueInt)
            {
                IsFilterButtonVisible = valueInt < 0;
                IsFilterButtonEnabled = IsFilterButtonVisible;
            }
        }

        /// <summary>
        /// HandleFilterChangedEventAsync - a event received from anothing screen to the filter is upadted.
        /// Reload the Active Search.
        /// </summary>
        /// <returns></returns>
        private Task HandleFilterChangedEventAsync()
        {
            // Reloads from the stored filters, so it picks up whatever the other screen saved.
            return LoadActiveSearch();
        }

        /// <summary>
        /// ScrollToDateRequest - Shortcut <= and => Method
        /// </summary>
        /// <param name="parameter">Paramenter to scroll to</param>
        private void ScrollToDateRequest(string parameter)
        {
            // The shortcut service finds the first activity of the requested day in the current
            // groups; when it finds none, no scroll happens.
            var result = _activityShortcutService.GetFirstActivityInDay(parameter, SearchResults);
            if (result == null) return;

            // Binding this to the list's scroll effect moves it to the found group and item.
            ScrollToEffectArgs = new ScrollToEffectArgs
            {
                TargetGroupIndex = result.GroupIndex,
                TargetListItemIndex = result.ActivityIndex,
                TargetListItem = result.Activity
            };
        }

        /// <summary>
        /// DigitalClassesAsync - Navigate to The Digital Classes Screen
        /// </summary>
        /// <returns>Task</returns>
        private async Task DigitalClassesAsync()
        {
            await OnNavigateRequest("TrainingAtHomePage");
        }

        /// <summary>
        /// HandleMemberAccountDetailsResetEvent - Logout/Login event to refresh the filter
        /// </summary>
        /// <returns>Task as Bool</returns>
        private async Task<bool> HandleMemberAccountDetailsResetEvent()
        {
            // Skipped until something has loaded, because RefreshFilterRequest needs _savedFilter.
            // It always reports true.
            if (_baseSearchResults != null)
            {
                await RefreshFilterRequest();
            }
            return true;
        }

        /// <summary>
        /// Invalidates the scheduled-activities cache first so LoadSavedFilter fetches fresh data.
        /// IsRefreshing is cleared in finally even on failure, and _savedFilter must already be
        /// set.
        /// </summary>
        private async Task RefreshFilterRequest()
        {
            try
            {
                IsRefreshing = true;
                await _cachedBookingClient.InvalidateScheduledActivitiesCacheAsync();
                _filter = await LoadSavedFilter(_savedFilter);
                await FilterActivitiesAsync();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// NewFilterAsync - Load the default Filter
        /// </summary>
        /// <returns>Task as bool</returns>
        private async Task<bool> NewFilterAsync()
        {
            // The default search is then persisted through FilterActivitiesAsync, the same way as
            // any other load.
            _savedFilter = await GetDefaultSearch();
            _filter = await LoadSavedFilter(_savedFilter);
            await FilterActivitiesAsync();
            return true;
        }

        /// <summary>
        /// FilterActivitiesAsync - Update the filter raise changed and trigger the refresh to get the updated results
        /// </summary>
        /// <returns>Task as Bool</returns>
        private async Task<bool> FilterActivitiesAsync()
        {
            // Raised before the results are rebuilt, so bindings to Filter refresh with each load.
            RaisePropertyChanged(nameof(Filter));

            RefreshSearchResults();

            // The result reports whether a filter was saved, which happens only when _filter is
            // set.
            return await SaveActiveFilter();
        }

        private void RefreshSearchResults()
        {
            // ToList gives a concrete list, so the overrides below change the same activity
            // objects that are then grouped.
            var searchResults = _activitySearchService.FilterActivities(_baseSearchResults, _filter).ToList();

            // With the feature switch off, activities offering an upgrade are shown as having no
            // booking action.
            if (!FeatureSwitchProvider.Membership.Upgrade.EnableUpgradeOnClassPage)
            {
                OverrideActivityToBeUnavailable(searchResults, BookingAction.Upgrade);
            }

            // With the feature switch off, activities offering to join are treated the same way.
            if (!FeatureSwitchProvider.Membership.Join.EnableJoinOnClassPage)
            {
                OverrideActivityToBeUnavailable(searchResults, BookingAction.Join);
            }

            // BuildActivityAccessibilityText is passed to the service as the per-item callback
            // that fills Accessibility.
            SearchResults = _activitySearchService.GenerateSearchResultSet(searchResults, BuildActivityAccessibilityText, NumberOfDaysInSearchWindow);
        }

        /// <summary>
        /// Changes the activities in place: every match gets BookingStatus.Unknown and
        /// BookingAction.None.
        /// </summary>
        private void OverrideActivityToBeUnavailable(List<MemberScheduledActivity> activities, BookingAction action)
        {
            activities.Where(w => w.Availability.BookingAction == action)
                      .ForEach(a =>
                      {
                          a.Availability.BookingStatus = BookingStatus.Unknown;
                          a.Availability.BookingAction = BookingAction.None;
                      });
        }


        /// <summary>
        /// IsPartialSelection - Compares two Collections Count by Count
        /// </summary>
        /// <param name="filterOptions">All available</param>
        /// <param name="filter">Filter Options Available</param>
        /// <returns>true or false</returns>
        private bool IsPartialSelection(IEnumerable<FilterOption> filterOptions, IEnumerable<FilterOption> filter)
        {
            // we have gotten back the same number of categories as the filter options, assume it is all categories
            return filterOptions.Count() != filter.Count();
        }

        /// <summary>
        /// LoadActiveSearch - Get the current filter then load that filter from the service
        /// </summary>
        private async Task LoadActiveSearch()
        {

            // Uses the first stored filter, or the home-gym default when none is stored, then runs
            // the same load and filter steps as the other entry paths.
            _savedFilter = await GetActiveSearchOrDefault();
            _filter = await LoadSavedFilter(_savedFilter);
            await FilterActivitiesAsync();
        }

        /// <summary>
        /// IsNewFilterRequest - Check paramenters of the request to see if it is new filter
        /// </summary>
        /// <param name="parameters">parameters</param>
        /// <returns>true or false</returns>
        private bool IsNewFilterRequest(INavigationParameters parameters)
        {
            // Null parameters give false.
            return parameters?.ContainsKey("NewFilter") == true;
        }

        /// <summary>
        /// IsLoadFilterRequest - Check paramenters of the request to see if it is load filter
        /// </summary>
        /// <param name="parameters">parameters</param>
        /// <returns>true or false</returns>
        private bool IsLoadFilterRequest(INavigationParameters parameters)
        {
            // Null parameters give false.
            return parameters?.ContainsKey("LoadFilter") == true;
        }

        /// <summary>
        /// NavigateToActivityDetailPageRequest - Naviate To the details page with the selected Activity
        /// </summary>
        /// <param name="item">Selected Item</param>
        /// <returns>Task</returns>
        private async Task NavigateToActivityDetailPageRequest(MemberScheduledActivity item)
        {
            // Taps on the "no activities" placeholder row do nothing.
            if (item.IsNoActivitiesPlaceholder) return;

            // The tapped activity object is passed to the details page under the
            // "SelectedActivity" key.
            await OnNavigateRequest("ActivityDetailsPage", new NavigationParameters
            {
                {"SelectedActivity", item}
            });
        }

        /// <summary>
        /// BuildActivityAccessibilityText - Used to generate the selected activities text for accessibility
        /// </summary>
        /// <param name="item">Activity to display accessibility descriptions</param>
        private void BuildActivityAccessibilityText(MemberScheduledActivity item)
        {
            // Replaces the item's Accessibility with the provider's description of that activity.
            item.Accessibility = _accessibilityInfoProvider.GetActivityInfo(item);
        }
    }
}
