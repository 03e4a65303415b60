/*
 * Prism event publishing the saved activity search filters used by the class timetable.
 */
using System.Collections.Generic;
using Prism.Events;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Events
{
    public class ClassTimetableFiltersUpdatedEvent : PubSubEvent<IList<SavedActivitySearchFilter>>
    {
        public ClassTimetableFiltersUpdatedEvent() : base()
        {

        }
    }
}
