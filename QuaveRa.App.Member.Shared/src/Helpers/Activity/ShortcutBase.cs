/*
 * Base for strategies that choose a starting activity from day-grouped search results. Subclasses
 * implement GetFirstActivity and use GetActivityIndex to place the chosen activity in the
 * flattened list of all groups.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Helpers.Activity
{
    public abstract class ShortcutBase
    {
        public string Name { get; set; }

        public abstract SingleActivitySearchResult GetFirstActivity(IEnumerable<GroupedActivitiesByDay> searchResults);

        /// <summary>
        /// Flattens the groups in order, so groups [[a, b], [c]] give c the index 2. The result is
        /// -1 when the activity or the results are null.
        /// </summary>
        protected int GetActivityIndex(MemberScheduledActivity selectedActivity, IEnumerable<GroupedActivitiesByDay> searchResults)
        {
            return
                selectedActivity == null || searchResults == null
                    ? -1
                    : searchResults.SelectMany(s => s).IndexOf(selectedActivity);
        }
    }
}
