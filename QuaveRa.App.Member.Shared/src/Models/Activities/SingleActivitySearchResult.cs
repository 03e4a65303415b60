/*
 * Carries one activity together with its day group and two indexes. Nothing here checks the
 * indexes against the group.
 */
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class SingleActivitySearchResult
    {
        public MemberScheduledActivity Activity { get; set; }

        public GroupedActivitiesByDay Group { get; set; }

        public int ActivityIndex { get; set; }

        public int GroupIndex { get; set; }
    }
}
