/*
 * Loads and shows the gym slots of one gym, taken from the activity passed in the navigation
 * parameters. OnInitializeAsync reads that activity and an optional toast, clears the scheduled
 * activities cache and loads; pull to refresh loads again without clearing it. LoadGymSlotsAsync
 * asks the search service for the slots of the activity's gym and groups them into a result set
 * covering the search window, with accessibility info attached to each slot. Tapping a real slot
 * opens the details page with the slot as the selected activity.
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
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots
{
    /// <summary>
    /// Opened from a class that needs a gym slot (FindAvailableGymSlotsAction): lists the gym
    /// slots of that class's gym, grouped by day like the gym slots tab. A slot opens its details
    /// page, where it is booked.
    /// </summary>
    [ResourceClass(Category = "GymSlotBookingPageText")]
    public class GymSlotBookingPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Number of days passed to GenerateSearchResultSet when grouping the slots.
        /// </summary>
        private const int NumberOfDaysInSearchWindow = 15;

        private readonly IActivitySearchService _activitySearchService;
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly IAccessibilityInfoProvider _accessibilityInfoProvider;

        /// <summary>
        /// Set once in OnInitializeAsync; its gym id decides which slots every load asks for.
        /// </summary>
        private MemberScheduledActivity _selectedActivity;
        /// <summary>
        /// The ungrouped list from the last load.
        /// </summary>
        private IList<MemberScheduledActivity> _baseSearchResults;
        private IList<GroupedActivitiesByDay> _searchResults;
        private ScrollToEffectArgs _scrollToEffectArgs;
        private bool _isRefreshing;
        private bool _isInitialLoading;

        [ResourceString]
        public override string PageTitle { get; set; }

        public GymSlotBookingPageViewModel(
            IActivitySearchService activitySearchService,
            ICachedBookingClient cachedBookingClient,
            IAccessibilityInfoProvider accessibilityInfoProvider,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _activitySearchService = activitySearchService;
            _cachedBookingClient = cachedBookingClient;
            _accessibilityInfoProvider = accessibilityInfoProvider;

            // The hardware back button runs the same command as the back button.
            NavigateToActivityDetail = this.HandledByPrismAsync<MemberScheduledActivity>(NavigateToActivityDetailAsync);
            RefreshFilter = HandledByPrismAsync(PullToRefreshAsync);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }

        public IList<GroupedActivitiesByDay> SearchResults
        {
            get => _searchResults;
            private set
            {
                // IsSearchResultsAvailable is derived from this list, so it is raised along with
                // it.
                if (Equals(_searchResults, value)) return;
                _searchResults = value;
                OnPropertyChanged(nameof(SearchResults));
                OnPropertyChanged(nameof(IsSearchResultsAvailable));
            }
        }

        public bool IsSearchResultsAvailable => SearchResults?.Any() == true;

        public ScrollToEffectArgs ScrollToEffectArgs
        {
            get => _scrollToEffectArgs;
            private set
            {
                if (Equals(_scrollToEffectArgs, value)) return;
                _scrollToEffectArgs = value;
                OnPropertyChanged(nameof(ScrollToEffectArgs));
            }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value) return;
                _isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        public bool IsInitialLoading
        {
            get => _isInitialLoading;
            set
            {
                if (_isInitialLoading == value) return;
                _isInitialLoading = value;
                OnPropertyChanged(nameof(IsInitialLoading));
            }
        }

        public DelegateCommand<MemberScheduledActivity> NavigateToActivityDetail { get; }

        public DelegateCommand RefreshFilter { get; }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // When the parameter is missing the field stays null, and loads then ask with an empty
            // gym list.
            parameters.TryGetValue(WellKnownNavigationParameters.SelectedActivity, out _selectedActivity);

            if (parameters.TryGetValue(WellKnownNavigationParameters.ToastMessage, out string message) && !string.IsNullOrEmpty(message))
            {
                DialogService.Toast(message);
            }

            // The flag is cleared in finally so the loading indicator goes away even if the load
            // throws.
            IsInitialLoading = true;
            try
            {
                // The slots are read fresh when the page opens; a pull to refresh reuses the cache.
                await _cachedBookingClient.InvalidateScheduledActivitiesCacheAsync(null);
                await LoadGymSlotsAsync();
            }
            finally
            {
                IsInitialLoading = false;
            }
        }

        private async Task PullToRefreshAsync()
        {
            // Cleared in finally, like IsInitialLoading, so a failed refresh does not leave the
            // spinner running.
            IsRefreshing = true;
            try
            {
                await LoadGymSlotsAsync();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task LoadGymSlotsAsync()
        {
            var gymId = _selectedActivity?.ScheduledActivity?.Gym?.Id;
            // An activity without a gym sends an empty array rather than null.
            var gymIds = gymId.HasValue ? new[] { gymId.Value } : Array.Empty<int>();

            _baseSearchResults = await _activitySearchService.RetrieveGymSlotsAsync(gymIds);
            // The callback sets each slot's accessibility info while the day groups are built.
            SearchResults = _activitySearchService.GenerateSearchResultSet(
                _baseSearchResults,
                item => item.Accessibility = _accessibilityInfoProvider.GetGymSlotInfo(item),
                NumberOfDaysInSearchWindow);
        }

        private async Task NavigateToActivityDetailAsync(MemberScheduledActivity item)
        {
            // Placeholder rows stand in for days without slots and cannot be opened.
            if (item == null || item.IsNoActivitiesPlaceholder)
                return;

            // The page name is the same string as ApplicationWideConstants.ActivityDetailsPage.
            await OnNavigateRequest("ActivityDetailsPage", new NavigationParameters
            {
                { WellKnownNavigationParameters.SelectedActivity, item }
            });
        }
    }
}
