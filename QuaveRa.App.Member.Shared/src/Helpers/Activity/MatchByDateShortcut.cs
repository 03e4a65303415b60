/*
 * Picks the first activity of the day group whose Day equals the date given to the constructor. It
 * returns that activity's index across all groups and the group's position. When no group matches,
 * the activity and group are null and both indexes are -1.
 */
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using Xamarin.Forms.Internals;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Helpers.Activity
{
    public class MatchByDateShortcut : ShortcutBase
    {
        private readonly LocalDate _date;

        public MatchByDateShortcut(LocalDate date)
        {
            _date = date;
        }

        public override SingleActivitySearchResult GetFirstActivity(IEnumerable<GroupedActivitiesByDay> searchResults)
        {
            var searchResultsArray = searchResults?.ToArray();
            // If several groups share the date, the first one wins.
            var activityGroupByDate = searchResultsArray?.FirstOrDefault(s => s.Day == _date);
            var activity = activityGroupByDate?.FirstOrDefault();

            // The group index comes from the IndexOf extension brought in through
            // Xamarin.Forms.Internals, and it is looked up only when a group was found.
            return new SingleActivitySearchResult
            {
                Activity = activity,
                ActivityIndex = GetActivityIndex(activity, searchResultsArray),
                Group = activityGroupByDate,
                GroupIndex = activityGroupByDate != null ? searchResultsArray.IndexOf(activityGroupByDate) : -1,
            };
        }
    }
}
