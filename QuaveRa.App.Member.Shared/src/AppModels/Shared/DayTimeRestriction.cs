/*
 * One access window: weekday, start and end time of day, holiday flag and an optional date.
 */
using System;
using NodaTime;

namespace QuaveRa.App.Member.Shared.AppModels.Shared
{
    public sealed class DayTimeRestriction : IEquatable<DayTimeRestriction>
    {
        public DayOfWeek DayOfWeek { get; set; }

        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }

        public bool IsHoliday { get; set; }

        public LocalDate? RestrictionDate { get; set; }

        /// <summary>
        /// Compares every field except RestrictionDate, so two windows differing only in date are
        /// equal.
        /// </summary>
        public bool Equals(DayTimeRestriction other)
        {
            return other != null
                && other.DayOfWeek == DayOfWeek
                && other.StartTime == StartTime
                && other.EndTime == EndTime
                && other.IsHoliday == IsHoliday;
        }
    }
}
