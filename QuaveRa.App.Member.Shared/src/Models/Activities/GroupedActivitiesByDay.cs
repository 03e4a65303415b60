/*
 * A list of scheduled activities labelled with a date. The constructor copies the items, and Day
 * must be set separately.
 */
using System.Collections.Generic;
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class GroupedActivitiesByDay : List<MemberScheduledActivity>
    {
        public LocalDate Day { get; set; }

        public GroupedActivitiesByDay( IEnumerable<MemberScheduledActivity> items) : base(items)
        {
        }
    }
}
