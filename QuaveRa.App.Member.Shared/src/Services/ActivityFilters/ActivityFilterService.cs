/*
 * Keeps one activity search in memory: the fetched activities, the options they offer, the current
 * filter, the checkbox model shown for editing and the filtered result. A filter exists in two
 * forms. Deflated, an empty name, instructor or category list means everything. Inflated, that
 * empty list is replaced by every available option, sorted by name. SetFilterAsync and
 * ApplyFilterOptionsAsync both refetch activities for the chosen gyms before inflating, then
 * rebuild the editable model and the results. The getters only return stored state and give null
 * before either has run.
 */
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Activities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public class ActivityFilterService : IActivityFilterService
    {
        private readonly IActivitySearchService _activitySearchService;
        private IList<MemberScheduledActivity> _activities;
        private IList<MemberScheduledActivity> _filteredActivities;
        private ActivitySearchFilter _filter;
        private ActivitySearchFilterOptions _filterOptions;
        private ActivityFilterEditableOptionsModel _filterEditableOptions;

        /// <summary>
        /// Read on every fetch, so a change takes effect at the next SetFilterAsync or
        /// ApplyFilterOptionsAsync.
        /// </summary>
        public bool ExcludeGymSlots { get; set; }

        public ActivityFilterService(IActivitySearchService activitySearchService)
        {
            _activitySearchService = activitySearchService;
        }

        public Task<IList<MemberScheduledActivity>> GetScheduledActivitiesAsync()
        {
            // Returns the stored result without filtering again; it is null until a filter has
            // been set or applied.
            return Task.FromResult(_filteredActivities);
        }

        public Task<ActivitySearchFilter> GetFilterAsync()
        {
            return Task.FromResult(DeflateFilter(_filter, _filterOptions));
        }

        public async Task SetFilterAsync(ActivitySearchFilter searchFilter)
        {
            // Options must be fetched for the new gyms first, because inflation fills empty lists
            // from them.
            await UpdateFilterOptionsAsync(searchFilter.Gyms.Select(g => g.Id).ToArray());

            _filter = InflateFilter(searchFilter, _filterOptions);

            _filterEditableOptions = BuildEditableOptionsFromFilter(_filter, _filterOptions);

            RefreshSearchResults();
        }

        public Task<ActivityFilterEditableOptionsModel> GetFilterOptionsAsync()
        {
            return Task.FromResult(_filterEditableOptions);
        }

        public async Task<ActivityFilterEditableOptionsModel> ApplyFilterOptionsAsync(ActivityFilterEditableOptionsModel searchFilterOptions)
        {
            _filter = BuildFilterFromEditableOptions(searchFilterOptions);
            // Deflating against the previous options turns a fully checked list into an empty one.
            // For example, all 5 instructors checked becomes an empty list, and after the refetch
            // inflation fills it with all 8 instructors the new gyms offer, instead of keeping the
            // old 5.
            _filter = DeflateFilter(_filter, _filterOptions);

            await UpdateFilterOptionsAsync(_filter.Gyms.Select(g => g.Id).ToArray());

            _filter = InflateFilter(_filter, _filterOptions);

            _filterEditableOptions = BuildEditableOptionsFromFilter(_filter, _filterOptions);

            RefreshSearchResults();

            return _filterEditableOptions;
        }

        private async Task UpdateFilterOptionsAsync(int[] gymIds)
        {
            _activities = await _activitySearchService.RetrieveActivitiesAsync(gymIds, ExcludeGymSlots);

            _filterOptions = await _activitySearchService.GetFilterOptionsAsync(_activities);
        }

        private void RefreshSearchResults()
        {
            _filteredActivities = _activitySearchService.FilterActivities(_activities, _filter);
        }

        private static ActivitySearchFilter InflateFilter(ActivitySearchFilter filter, ActivitySearchFilterOptions options)
        {
            // Gyms are copied as given and never expanded; only names, instructors and categories
            // are inflated.
            var inflatedFilter = new ActivitySearchFilter
            {
                Gyms = filter.Gyms.ToList(),
                ActivityNames = InflateList(filter.ActivityNames, options.ActivityNames),
                Instructors = InflateList(filter.Instructors, options.Instructors),
                Categories = InflateList(filter.Categories, options.Categories),
                ActivityTimes = filter.ActivityTimes,
                HideUnavailableActivities = filter.HideUnavailableActivities
            };
            return inflatedFilter;
        }

        private static IEnumerable<FilterOption> InflateList(IEnumerable<FilterOption> filter, IEnumerable<FilterOption> options)
        {
            var list = filter?.ToList() ?? new List<FilterOption>();
            // An empty or null selection stands for all options, so the full option list is
            // substituted.
            list = !list.Any() ? options.ToList() : list;
            // Both branches produce a new list, so sorting reorders neither the caller's filter
            // nor the option list.
            list.Sort((x, y) => string.Compare(x.Name, y.Name, StringComparison.InvariantCulture));
            return list;
        }

        private static ActivitySearchFilter DeflateFilter(ActivitySearchFilter filter, ActivitySearchFilterOptions options)
        {
            var deflatedFilter = new ActivitySearchFilter
            {
                Gyms = filter.Gyms.ToList(),
                ActivityNames = DeflateList(filter.ActivityNames, options.ActivityNames),
                Instructors = DeflateList(filter.Instructors, options.Instructors),
                Categories = DeflateList(filter.Categories, options.Categories),
                ActivityTimes = filter.ActivityTimes,
                HideUnavailableActivities = filter.HideUnavailableActivities
            };
            return deflatedFilter;
        }

        private static List<FilterOption> DeflateList(IEnumerable<FilterOption> filter, IEnumerable<FilterOption> options)
        {
            var list = filter.ToList();
            // Only the counts are compared. A selection with as many entries as there are options
            // collapses to an empty list (for example 3 of 3 categories), while 2 of 3 is kept as
            // is.
            return list.Count == options.Count() ? new List<FilterOption>() : list;
        }

        private static ActivityFilterEditableOptionsModel BuildEditableOptionsFromFilter(ActivitySearchFilter filter, ActivitySearchFilterOptions options)
        {
            var editable = new ActivityFilterEditableOptionsModel()
            {
                Gyms = BuildEditableListId(options.Gyms, filter.Gyms),
                Categories = BuildEditableList(options.Categories, filter.Categories),
                ActivityNames = BuildEditableList(options.ActivityNames, filter.ActivityNames),
                Instructors = BuildEditableList(options.Instructors, filter.Instructors),
                ActivityTimes = filter.ActivityTimes,
                HideUnavailableActivities = filter.HideUnavailableActivities
            };
            return editable;
        }

        private static List<FilterOptionModel> BuildEditableListId(IEnumerable<FilterOption> options, IEnumerable<FilterOption> filter)
        {
            // Gyms are matched to the selection by Id, the other lists by Name.
            return options.Select(option => new FilterOptionModel(option, filter.Any(o => o.Id == option.Id))).ToList();
        }

        private static List<FilterOptionModel> BuildEditableList(IEnumerable<FilterOption> options, IEnumerable<FilterOption> filter)
        {
            return options.Select(option => new FilterOptionModel(option, filter.Any(o => o.Name == option.Name))).ToList();
        }

        private static ActivitySearchFilter BuildFilterFromEditableOptions(ActivityFilterEditableOptionsModel editable)
        {
            var filter = new ActivitySearchFilter
            {
                Gyms = BuildFilterList(editable.Gyms),
                ActivityNames = BuildFilterList(editable.ActivityNames),
                Instructors = BuildFilterList(editable.Instructors),
                Categories = BuildFilterList(editable.Categories),
                ActivityTimes = editable.ActivityTimes,
                HideUnavailableActivities = editable.HideUnavailableActivities
            };
            return filter;
        }

        private static IEnumerable<FilterOption> BuildFilterList(IEnumerable<FilterOptionModel> editable)
        {
            // Unchecked entries are dropped, so an all-unchecked list becomes empty and is later
            // inflated back to all options.
            return editable.Where(o => o.IsChecked).Select(o => o.FilterOption).ToList();
        }
    }
}
