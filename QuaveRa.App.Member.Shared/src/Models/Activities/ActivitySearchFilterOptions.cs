/*
 * Holds four FilterOption sequences with no defaults, so each one is null until it is set.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class ActivitySearchFilterOptions
    {
        public IEnumerable<FilterOption> Gyms { get; set; }

        public IEnumerable<FilterOption> ActivityNames { get; set; }

        public IEnumerable<FilterOption> Instructors { get; set; }

        public IEnumerable<FilterOption> Categories { get; set; }

    }
}
