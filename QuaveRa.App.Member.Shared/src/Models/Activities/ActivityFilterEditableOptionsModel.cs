/*
 * Editable form of an activity filter: four option lists that carry a checked state per option, a
 * time range and a flag. Only ActivityTimes gets a default, so the lists stay null until they are
 * assigned.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Contracts.DataTransfer;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class ActivityFilterEditableOptionsModel
    {
        public List<FilterOptionModel> Gyms { get; set; }

        public List<FilterOptionModel> ActivityNames { get; set; }

        public List<FilterOptionModel> Instructors { get; set; }

        public List<FilterOptionModel> Categories { get; set; }

        public TimeRange ActivityTimes { get; set; }

        public bool HideUnavailableActivities { get; set; }

        public ActivityFilterEditableOptionsModel()
        {
            ActivityTimes = new TimeRange();
        }
    }
}
