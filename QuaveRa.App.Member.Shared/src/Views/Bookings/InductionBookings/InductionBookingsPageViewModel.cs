/*
 * View model for the induction bookings sub-tab: it reuses the activities sub-tab behaviour but
 * restricts searches to induction activities and works with a single active filter. Its overrides
 * share the inherited _baseSearchResults, _filterOptions and _filter fields. LoadSavedFilter fills
 * the first two before building a filter from them. SaveActiveFilter persists only when _filter
 * has been set. GetActiveSearchOrDefault supplies the saved filter, falling back to a default when
 * nothing is stored.
 */
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Accessibility;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Services.ActivityShortcut;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities;

namespace QuaveRa.App.Member.Shared.Views.Bookings.InductionBookings
{
    [ResourceClassAttribute(Category = "InductionBookingsPageText")]
    public class InductionBookingsPageViewModel : ActivitiesSubTabViewModel
    {
        private string _pageTitle;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Ordinal comparison means only an exact text change raises PropertyChanged;
                // assigning the same title again is a no-op.
                if (string.Equals(_pageTitle, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        public InductionBookingsPageViewModel(
            IActivitySearchService activitySearchService,
            ICachedMemberClient memberClient,
            IActiveFilterService activeFilterService,
            IEventAggregator eventAggregator,
            IActivityShortcutService activityShortcutService,
            IAccessibilityInfoProvider accessibilityInfoProvider,
            ICachedBookingClient cachedBookingClient,
            IViewModelBaseServices viewModelBaseServices)
            : base(
                  activitySearchService,
                  memberClient,
                  activeFilterService,
                  eventAggregator,
                  activityShortcutService,
                  accessibilityInfoProvider,
                  cachedBookingClient,
                  viewModelBaseServices)
        {
            // The same command instance serves both the on-screen and hardware back actions, so
            // both take the default back path.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }

        protected override async Task<ActivitySearchFilter> LoadSavedFilter(SavedActivitySearchFilter savedFilter)
        {
            // Only the gym ids of the saved filter narrow the API search; the result set also
            // becomes the shared base for later filtering.
            _baseSearchResults = await _activitySearchService.RetrieveActivitiesAsync(
                savedFilter.Filter.Gyms.Select(x => x.Id).ToArray(),
                ActivityType.Induction);
            // Options are derived from the results just fetched, so this must follow the search
            // call.
            _filterOptions = await _activitySearchService.GetFilterOptionsAsync(_baseSearchResults);

            // Although we are using the saved filter, we still want to make sure that the options
            // are consistent with what the API is telling us. Any that are not set become the
            // complete set.
            var filter = (ActivitySearchFilter)savedFilter.Filter.Clone();
            filter.Categories = ApplyAllOptionsIfNotSet(filter.Categories, _filterOptions.Categories);
            filter.ActivityNames = ApplyAllOptionsIfNotSet(filter.ActivityNames, _filterOptions.ActivityNames);
            filter.Instructors = ApplyAllOptionsIfNotSet(filter.Instructors, _filterOptions.Instructors);

            return filter;
        }

        protected override async Task<SavedActivitySearchFilter> GetActiveSearchOrDefault()
        {
            var activeFilters = await _activeFilterService.GetAllSavedFiltersAsync(true);
            // An empty list means nothing was saved yet, so the default search is used instead.
            if (activeFilters.Count == 0)
            {
                return await GetDefaultSearch();
            }

            // Only the first saved filter is used; any further entries are ignored.
            return activeFilters[0];
        }

        protected override async Task ShowFilterAsync()
        {
            var navigationParameters = new NavigationParameters();
            // The flag keyed FromBookingInductionPage travels with the modal navigation so the
            // filter page receives it as a parameter.
            navigationParameters.Add("FromBookingInductionPage", true);
            await OnNavigateModalRequest(
                "PgNavigationPage/ActivityFilterPage",
                navigationParameters);
        }

        protected override async Task<bool> SaveActiveFilter()
        {
            if (_filter == null)
            {
                // Returning false reports that nothing was saved because no filter has been built
                // yet.
                return false;
            }

            // The filter to persist is derived from the current state rather than saving _filter
            // directly.
            var saveFilter = GetActivitiesSearchFilterToSave();
            // A single filter is stored, matching the single entry read back in
            // GetActiveSearchOrDefault.
            await _activeFilterService.SaveSingleFilterAsync(saveFilter, true);
            return true;
        }
    }
}
