/*
 * Two interfaces for activity search. IActivityFilterService works with an ActivitySearchFilter:
 * it gets and sets the filter, returns scheduled activities, and offers editable filter options
 * that ApplyFilterOptionsAsync takes and returns. IActivitySearchService is the lower-level side:
 * it retrieves activities or gym slots for an array of gym ids, filters a result list against an
 * ActivitySearchFilter, derives filter options from results, and groups results by day.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.Caching;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public interface IActivityFilterService
    {
        bool ExcludeGymSlots { get; set; }

        Task<IList<MemberScheduledActivity>> GetScheduledActivitiesAsync();
        Task<ActivitySearchFilter> GetFilterAsync();
        Task SetFilterAsync(ActivitySearchFilter searchFilter);

        Task<ActivityFilterEditableOptionsModel> GetFilterOptionsAsync();
        Task<ActivityFilterEditableOptionsModel> ApplyFilterOptionsAsync(ActivityFilterEditableOptionsModel searchFilterOptions);
    }

    public interface IActivitySearchService
    {
        /// <summary>
        /// Overload with a params array of activity types; the next one takes an excludeGymSlots
        /// flag that defaults to true.
        /// </summary>
        Task<IList<MemberScheduledActivity>> RetrieveActivitiesAsync(int[] gymIds, params ActivityType[] includeTypes);
        Task<IList<MemberScheduledActivity>> RetrieveActivitiesAsync(int[] gymIds, bool excludeGymSlots = true);
        Task<IList<MemberScheduledActivity>> RetrieveGymSlotsAsync(int[] gymIds);
        IList<GroupedActivitiesByDay> GenerateSearchResultSet(IList<MemberScheduledActivity> results, Action<MemberScheduledActivity> buildAccessibilityInfo, int? maxDaysForPlaceholders = null);

        Task<ActivitySearchFilterOptions> GetFilterOptionsAsync(IList<MemberScheduledActivity> searchResults);

        IList<MemberScheduledActivity> FilterActivities(IEnumerable<MemberScheduledActivity> searchResults, ActivitySearchFilter activitySearchFilter);
    }
}
