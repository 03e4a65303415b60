/*
 * Holds a member's class search criteria: the selected gyms, class names, instructors and
 * categories, a time-of-day window, and whether unavailable classes are hidden. Clone builds a
 * separate filter whose lists and time range are new objects, so adding or removing options on the
 * copy leaves the original unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class ClassSearchFilter : ICloneable
    {
        /// <summary>
        /// Starts every list empty and the time window at the full-day default, so none of the
        /// properties is null on a new filter.
        /// </summary>
        public ClassSearchFilter()
        {
            ClassTimes = new TimeRange();
            Gyms = Enumerable.Empty<FilterOption>();
            ClassNames = Enumerable.Empty<FilterOption>();
            Instructors = Enumerable.Empty<FilterOption>();
            Categories = Enumerable.Empty<FilterOption>();
        }
        
        public IEnumerable<FilterOption> Gyms { get; set; }

        public IEnumerable<FilterOption> ClassNames { get; set; }

        public IEnumerable<FilterOption> Instructors { get; set; }

        public IEnumerable<FilterOption> Categories { get; set; }
        
        public TimeRange ClassTimes { get; set; }

        public bool HideUnavailableClasses { get; set; }

        /// <summary>
        /// Only the lists and the TimeRange are new; the FilterOption items inside them are the
        /// same instances. A list property set to null makes the List constructor throw, and a null
        /// ClassTimes throws when its Start is read.
        /// </summary>
        public object Clone()
        {
            return new ClassSearchFilter
            {
                Gyms = new List<FilterOption>(Gyms),
                ClassNames = new List<FilterOption>(ClassNames),
                Instructors = new List<FilterOption>(Instructors),
                Categories = new List<FilterOption>(Categories),
                ClassTimes = new TimeRange(ClassTimes.Start, ClassTimes.End),
                HideUnavailableClasses = HideUnavailableClasses
            };
        }
    }
}
