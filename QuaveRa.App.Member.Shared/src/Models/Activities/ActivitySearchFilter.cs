/*
 * Activity filter made of four option sequences, a time range and a flag. It defaults to empty
 * sequences and a new time range so that Clone has something to copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class ActivitySearchFilter : ICloneable
    {
        public IEnumerable<FilterOption> Gyms { get; set; }

        public IEnumerable<FilterOption> ActivityNames { get; set; }

        public IEnumerable<FilterOption> Instructors { get; set; }

        public IEnumerable<FilterOption> Categories { get; set; }

        public TimeRange ActivityTimes { get; set; }

        public bool HideUnavailableActivities { get; set; }

        public ActivitySearchFilter()
        {
            ActivityTimes = new TimeRange();
            Gyms = Enumerable.Empty<FilterOption>();
            ActivityNames = Enumerable.Empty<FilterOption>();
            Instructors = Enumerable.Empty<FilterOption>();
            Categories = Enumerable.Empty<FilterOption>();
        }

        /// <summary>
        /// Copies each sequence into a new List, so changing the copy's collections leaves the
        /// source untouched, but the FilterOption objects are shared. Each sequence must be
        /// non-null here, because the List constructor enumerates it. ActivityTimes is rebuilt from
        /// Start and End.
        /// </summary>
        public object Clone()
        {
            return new ActivitySearchFilter
            {
                Gyms = new List<FilterOption>(Gyms),
                ActivityNames = new List<FilterOption>(ActivityNames),
                Instructors = new List<FilterOption>(Instructors),
                Categories = new List<FilterOption>(Categories),
                ActivityTimes = new TimeRange(ActivityTimes.Start, ActivityTimes.End),
                HideUnavailableActivities = HideUnavailableActivities
            };
        }
    }
}
