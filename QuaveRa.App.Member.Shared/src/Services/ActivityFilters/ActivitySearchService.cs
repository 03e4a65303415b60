/*
 * Fetches scheduled activities for a set of gyms, narrows them by activity type or by the user's
 * filter choices, builds the option lists those filters are picked from, and groups results into
 * days for display. Every retrieval goes through GetAllActivities, which queries each gym
 * concurrently and merges the lists. Callers then pass that list to FilterActivities and
 * GetFilterOptionsAsync, and finally to GenerateSearchResultSet. No state is kept between calls
 * beyond the injected clients.
 */
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Contracts.DataTransfer;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers.Dates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Helpers;
using FilterOption = QuaveRa.App.Member.Shared.Models.Activities.FilterOption;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public class ActivitySearchService : IActivitySearchService
    {
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly ICachedGymsClient _gymsClient;
        private readonly IDateProvider _dateProvider;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;

        public ActivitySearchService(ICachedBookingClient cachedBookingClient,
            ICachedGymsClient gymsClient,
            IDateProvider dateProvider,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper)
        {
            _cachedBookingClient = cachedBookingClient;
            _gymsClient = gymsClient;
            _dateProvider = dateProvider;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
        }

        /// <summary>
        /// With no types passed, includeTypes is empty and the whole merged list is returned;
        /// passing GymSlot alone returns only gym slots.
        /// </summary>
        public async Task<IList<MemberScheduledActivity>> RetrieveActivitiesAsync(int[] gymIds, params ActivityType[] includeTypes)
        {
            var activities = await GetAllActivities(gymIds);

            return includeTypes.Any() ?
                    activities.Where(x => includeTypes.Contains(x.ScheduledActivity.Type)).ToList() :
                    activities;
        }

        /// <summary>
        /// By default everything except gym slots is returned; this checks ScheduledActivity.Type,
        /// whereas RetrieveGymSlotsAsync checks IsGymSlot.
        /// </summary>
        public async Task<IList<MemberScheduledActivity>> RetrieveActivitiesAsync(int[] gymIds, bool excludeGymSlots = true)
        {
            var activities = await GetAllActivities(gymIds);

            return excludeGymSlots ?
                    activities.Where(x => x.ScheduledActivity.Type != ActivityType.GymSlot).ToList() :
                    activities;
        }

        public async Task<IList<MemberScheduledActivity>> RetrieveGymSlotsAsync(int[] gymIds)
        {
            var activities = await GetAllActivities(gymIds);

            return activities.Where(x => x.IsGymSlot).ToList();
        }

        public IList<GroupedActivitiesByDay> GenerateSearchResultSet(IList<MemberScheduledActivity> results,
            Action<MemberScheduledActivity> buildAccessibilityInfo,
            int? maxDaysForPlaceholders = null)
        {
            // Groups by the calendar date of the start time, with days ascending and each day
            // sorted by time of day, so 18:00 and 07:00 on one date come out as 07:00 first.
            var groupedClassActivity = results.GroupBy(a => a.ScheduledActivity.StartDateTime.Date)
                .OrderBy(g => g.Key)
                .Select(g => new GroupedActivitiesByDay(g.OrderBy(a => a.ScheduledActivity.StartDateTime.TimeOfDay).ToList()) { Day = g.Key })
                .ToList();

            // Placeholder days are added only when a maximum is given, at least one real day
            // exists and fewer days were found than the maximum; e.g. 3 days with a maximum of 7
            // triggers the fill, anchored on the current business day.
            if (maxDaysForPlaceholders.HasValue && groupedClassActivity.Any() && groupedClassActivity.Count < maxDaysForPlaceholders)
            {
                groupedClassActivity.FillInMissingDays(maxDaysForPlaceholders.Value, _dateProvider.GetCurrentBusinessDay().ToLocalDate());
            }

            var result = new List<GroupedActivitiesByDay>(groupedClassActivity);

            // The callback runs once per activity across all groups after grouping and filling, on
            // the same objects that are returned.
            result.SelectMany(vm => vm).ToList().ForEach(buildAccessibilityInfo);

            return result;
        }

        private async Task<List<MemberScheduledActivity>> GetAllActivities(int[] gymIds)
        {
            // Each gym is fetched on its own thread-pool task so the per-gym requests run
            // concurrently.
            var tasks = gymIds.Select(x => Task.Run(async () => await _cachedBookingClient.GetScheduledActivitiesByGymAsync(x))).ToList();
            await _fireAndForgetStatusHelper.WhenAll(tasks);

            // Gyms whose call returned null contribute nothing; the rest are concatenated in
            // gymIds order.
            return tasks.Where(x => x.Result != null).SelectMany(x => x.Result).ToList();
        }

        public async Task<ActivitySearchFilterOptions> GetFilterOptionsAsync(IList<MemberScheduledActivity> searchResults)
        {
            // Gym options come from all gyms, not from the results, while names, instructors and
            // categories come only from the given results.
            var options = new ActivitySearchFilterOptions
            {
                Gyms = await GetGymDataAsync(),
                ActivityNames = BuildFilterOption(searchResults, a => a.ScheduledActivity.Name),
                Instructors = BuildFilterOption(searchResults, a => a.ScheduledActivity.InstructorName),
                Categories = BuildFilterOption(searchResults, a => a.ScheduledActivity.CategoryName)
            };

            return options;
        }

        public IList<MemberScheduledActivity> FilterActivities(IEnumerable<MemberScheduledActivity> allSearchResults,
                ActivitySearchFilter activitySearchFilter)
        {
            var filteredResults = allSearchResults;
            // Each text filter keeps only activities whose value exactly equals one of the
            // selected option names, so an empty selection in any of the three lists removes every
            // activity. The chain stays lazy until the final ToList.
            filteredResults = ApplyTextFilter(filteredResults, activitySearchFilter.Instructors, a => a.ScheduledActivity.InstructorName);
            filteredResults = ApplyTextFilter(filteredResults, activitySearchFilter.Categories, a => a.ScheduledActivity.CategoryName);
            filteredResults = ApplyTextFilter(filteredResults, activitySearchFilter.ActivityNames, a => a.ScheduledActivity.Name);

            // TimeRange.MaxValue stands for no time restriction, so the range check is skipped.
            if (!activitySearchFilter.ActivityTimes.Equals(TimeRange.MaxValue))
            {
                filteredResults = filteredResults.Where(a =>
                    a.ScheduledActivity.StartDateTime.IsInsideRange(activitySearchFilter.ActivityTimes.Start,
                                                                    activitySearchFilter.ActivityTimes.End));
            }

            if (activitySearchFilter.HideUnavailableActivities)
            {
                filteredResults = filteredResults.Where(a=>a.Availability.CanBeBooked);
            }

            return filteredResults.ToList();
        }

        private IEnumerable<MemberScheduledActivity> ApplyTextFilter(IEnumerable<MemberScheduledActivity> activities,
                IEnumerable<FilterOption> filterRequest,
                Func<MemberScheduledActivity, string> propertyMatch)
        {
            // Matching uses default string equality, so case and spacing must agree with the
            // option names, which BuildFilterOption takes from the same properties.
            return activities.Where(a => filterRequest.Select(b => b.Name).Contains(propertyMatch(a)));
        }

        private async Task<ObservableCollection<FilterOption>> GetGymDataAsync()
        {
            var gyms = await _gymsClient.GetAllGymsAsync();

            // A null gym list gives an empty option set; gyms repeated under one Id collapse into
            // one option named after the first entry.
            return gyms == null ?
                    new ObservableCollection<FilterOption>() :
                    new ObservableCollection<FilterOption>(
                        gyms.GroupBy(a => a.Id)
                        .Select(a => new FilterOption() { Id = a.Key, Name = a.First().Name })
                    );
        }

        private ObservableCollection<FilterOption> BuildFilterOption(IEnumerable<MemberScheduledActivity> searchResults,
                                                    Func<MemberScheduledActivity, string> propertyMatch)
        {
            // Options carry only a Name, from the distinct values sorted with the default string
            // comparer; a null value in the results becomes an option of its own.
            return searchResults == null ?
                    new ObservableCollection<FilterOption>() :
                    new ObservableCollection<FilterOption>(
                        searchResults.Select(propertyMatch)
                        .Distinct()
                        .OrderBy(a => a)
                        .Select(b => new FilterOption() { Name = b })
                    );
        }
    }
}
