/*
 * Picks the first activity of the last day group, together with its index across all groups and
 * the index of that group. Null or empty results give a null activity and group, and both indexes
 * are -1.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Helpers.Activity
{
    public class JustAddedShortcut : ShortcutBase
    {
        public override SingleActivitySearchResult GetFirstActivity(IEnumerable<GroupedActivitiesByDay> searchResults)
        {
            // The input is materialized once so that LastOrDefault, the flat index search and
            // Length all read the same items.
            var searchResultsArray = searchResults?.ToArray();
            var lastActivityGroup = searchResultsArray?.LastOrDefault();
            var activity = lastActivityGroup?.FirstOrDefault();

            return new SingleActivitySearchResult
            {
                Activity = activity,
                ActivityIndex = GetActivityIndex(activity, searchResultsArray),
                Group = lastActivityGroup,
                GroupIndex = (searchResultsArray?.Length ?? 0) - 1,
            };
        }
    }
}
