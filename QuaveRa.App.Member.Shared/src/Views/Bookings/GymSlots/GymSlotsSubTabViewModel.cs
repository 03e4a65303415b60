/*
 * Loads bookable gym slots for the gyms in the member's saved filter and exposes them to the view
 * grouped by day, along with commands for scrolling to a date, changing gyms, pull-to-refresh and
 * opening an activity. Every load ends in RefreshFilterAsync. It reads the filter through
 * GetGymIds, which also sets Filter. It then stores the raw results in _baseSearchResults, and
 * RefreshSearchResults turns them into SearchResults. Navigating to the page and the account-reset
 * event both use InitialRefreshFilterAsync, which clears the scheduled-activities cache first.
 * Pull-to-refresh calls RefreshFilterAsync directly and skips that cache step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Effects;
using QuaveRa.App.Member.Shared.Accessibility;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Services.ActivityShortcut;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots
{
    [ResourceClass(Category = "GymSlotsPageText")]
    public class GymSlotsSubTabViewModel : SubTabViewModel
    {
        /// <summary>
        /// Passed to GenerateSearchResultSet as the number of days that the grouped results cover.
        /// </summary>
        private const int NumberOfDaysInSearchWindow = 15;
        private readonly IActivitySearchService _activitySearchService;
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly IAccessibilityInfoProvider _accessibilityInfoProvider;
        private readonly IActivityShortcutService _activityShortcutService;
        private readonly IGymSlotsFilterService _gymSlotFilterService;
        /// <summary>
        /// Raw results from the last RetrieveGymSlotsAsync call. The field stays null until a load
        /// succeeds, and HandleMemberAccountDetailsResetEvent treats null as "never loaded".
        /// </summary>
        private IList<MemberScheduledActivity> _baseSearchResults;
        private string _pageTitle;
        private ScrollToEffectArgs _scrollToEffectArgs;
        private DelegateCommand _changeGymCommand;
        private bool _isRefreshing;
        private ActivitySearchFilter _filter;
        private IList<GroupedActivitiesByDay> _searchResults;
        private bool _isInitialLoading;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Uses an ordinal comparison, so PropertyChanged is raised only when the text
                // actually differs.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<string> ScrollToDate { get; }

        public ScrollToEffectArgs ScrollToEffectArgs
        {
            get => _scrollToEffectArgs;
            private set
            {
                if (Equals(_scrollToEffectArgs, value))
                {
                    return;
                }

                _scrollToEffectArgs = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand ChangeGymCommand
        {
            get => _changeGymCommand;
            set
            {
                if (Equals(_changeGymCommand, value))
                {
                    return;
                }

                _changeGymCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand RefreshFilter { get; }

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

        public ActivitySearchFilter Filter
        {
            get => _filter;
            set
            {
                if (Equals(_filter, value))
                {
                    return;
                }
                _filter = value;
                OnPropertyChanged();
            }
        }

        public IList<GroupedActivitiesByDay> SearchResults
        {
            get => _searchResults;
            set
            {
                if (Equals(SearchResults, value))
                {
                    return;
                }
                _searchResults = value;
                OnPropertyChanged();
            }
        }

        public bool IsInitialLoading
        {
            get => _isInitialLoading;
            set
            {
                if (_isInitialLoading == value)
                {
                    return;
                }
                _isInitialLoading = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<MemberScheduledActivity> NavigateToActivityDetail { get; }

        public GymSlotsSubTabViewModel(
            IActivitySearchService activitySearchService,
            ICachedBookingClient cachedBookingClient,
            IActivityShortcutService activityShortcutService,
            IViewModelBaseServices viewModelBaseServices,
            IAccessibilityInfoProvider accessibilityInfoProvider,
            IGymSlotsFilterService gymSlotsGymFilterService)
            : base(viewModelBaseServices)
        {
            _activitySearchService = activitySearchService;
            _cachedBookingClient = cachedBookingClient;
            _activityShortcutService = activityShortcutService;
            _accessibilityInfoProvider = accessibilityInfoProvider;
            _gymSlotFilterService = gymSlotsGymFilterService;

            // Reloads the slots when the member's account details are reset, because the gyms or
            // the results may no longer match.
            this.SubscribeToEventTaskBool<MemberAccountDetailsResetEvent>(HandleMemberAccountDetailsResetEvent);

            NavigateToActivityDetail = this.HandledByPrismAsync<MemberScheduledActivity>(
                NavigateToActivityDetailPageRequest);
            ScrollToDate = this.HandledByPrism<string>(ScrollToDateRequest);
            ChangeGymCommand = HandledByPrismAsync(ShowFilterAsync);
            RefreshFilter = HandledByPrismAsync(PullToRefreshFilterAsync);

            //feature switch
            FeatureSwitchValue = FeatureSwitchProvider.Bookings.GymSlots.ShowSubTab;
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // The load is not awaited, so base navigation goes ahead while slots load in the
            // background. The view follows progress through IsInitialLoading.
            FireAndForgetStatusHelper.Run(InitialRefreshFilterAsync());

            await base.OnNavigatedToAsync(parameters);
        }

        private async Task<bool> HandleMemberAccountDetailsResetEvent()
        {
            // If nothing has been loaded yet, nothing is reloaded, so an early event does not
            // start a load on its own. The handler returns true in both cases.
            if (_baseSearchResults != null)
            {
                await InitialRefreshFilterAsync();
            }

            return true;
        }

        private void ScrollToDateRequest(string parameter)
        {
            // Gives null when the given day has no activity in the current SearchResults. In that
            // case ScrollToEffectArgs is left unchanged and no scroll takes place.
            var search = _activityShortcutService.GetFirstActivityInDay(parameter, SearchResults);
            if (search is null)
                return;

            // Points the view's scroll effect at the first activity of the day, using its group
            // index and its item index within that group.
            ScrollToEffectArgs = new ScrollToEffectArgs
            {
                TargetGroupIndex = search.GroupIndex,
                TargetListItemIndex = search.ActivityIndex,
                TargetListItem = search.Activity
            };
        }

        private Task ShowFilterAsync()
        {
            return OnNavigateModalRequest("GymSlotFilterPage", null);
        }

        private Task PullToRefreshFilterAsync()
        {
            // The finally block clears IsRefreshing even if the refresh throws, so the
            // pull-to-refresh spinner does not stay on.
            return ExecuteAsNewTaskAsync(async () =>
            {
                IsRefreshing = true;

                try
                {
                    await RefreshFilterAsync();
                }
                finally
                {
                    IsRefreshing = false;
                }
            });
        }

        private Task InitialRefreshFilterAsync()
        {
            return ExecuteAsNewTaskAsync(async () =>
            {
                IsInitialLoading = true;

                try
                {
                    // Clears the cached scheduled activities before the search, so the first load
                    // after navigation or an account reset does not show stale cached slots.
                    await _cachedBookingClient.InvalidateScheduledActivitiesCacheAsync(null);
                    await RefreshFilterAsync();
                }
                finally
                {
                    IsInitialLoading = false;
                }
            });
        }

        private async Task RefreshFilterAsync()
        {
            //Get gyms depending on user preference
            var gymIds = await GetGymIds();

            //Perform the service search
            _baseSearchResults = await _activitySearchService.RetrieveGymSlotsAsync(gymIds);

            //Take this base search and post-process the results
            RefreshSearchResults();
        }

        private async Task<int[]> GetGymIds()
        {
            var timetableFilter = await _gymSlotFilterService.GetOrCreateDefaultAsync();
            // Setting Filter here notifies the view of the active filter as a side effect of
            // collecting the IDs.
            Filter = timetableFilter.Filter;

            // For example, a filter whose gyms have IDs 3 and 7 gives [3, 7], which is passed to
            // RetrieveGymSlotsAsync.
            return Filter.Gyms.Select(gym => gym.Id).ToArray();
        }

        private void RefreshSearchResults()
        {
            // BuildGymSlotAccessibilityText is passed as a callback that fills in each activity's
            // accessibility text while the day groups are built.
            SearchResults = _activitySearchService.GenerateSearchResultSet(
                _baseSearchResults,
                BuildGymSlotAccessibilityText,
                NumberOfDaysInSearchWindow);
        }

        private async Task NavigateToActivityDetailPageRequest(MemberScheduledActivity item)
        {
            // Rows that only show that a day has no activities have no detail page, so tapping
            // them does nothing.
            if (item.IsNoActivitiesPlaceholder)
                return;

            await OnNavigateRequest("ActivityDetailsPage", new NavigationParameters
            {
                { "SelectedActivity", item}
            });
        }

        private void BuildGymSlotAccessibilityText(MemberScheduledActivity item)
        {
            // Changes the item in place instead of returning a value, so the text travels with the
            // activity into the list.
            item.Accessibility = _accessibilityInfoProvider.GetGymSlotInfo(item);
        }
    }
}
