/*
 * Represents a time-of-day window with NodaTime LocalTime bounds, compared by value rather than by
 * reference.
 */
using NodaTime;
using System;

namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    /// <summary>
    /// Class <see cref="TimeRange"/> represents a time range from
    /// <see cref="Start"/> and <see cref="End"/>.
    /// </summary>
    public class TimeRange
    {
        /// <summary>
        /// Covers the whole day from 00:00 to 23:59, and is the default range for a new TimeRange.
        /// </summary>
        public static TimeRange MaxValue = new TimeRange(new LocalTime(0, 0), new LocalTime(23, 59));

        /// <summary>
        /// Copies the bounds of MaxValue, so new TimeRange() spans 00:00 to 23:59.
        /// </summary>
        public TimeRange()
        {
            End = MaxValue.End;
            Start = MaxValue.Start;
        }

        public TimeRange(LocalTime start, LocalTime end)
        {
            End = end;
            Start = start;
        }

        public LocalTime Start { get; set; }
        /// <summary>
        /// Keeps only hours and minutes, so a Start of 09:30:45 gives 09:30:00; EndAsTimeSpan works
        /// the same way.
        /// </summary>
        public TimeSpan StartAsTimeSpan => new TimeSpan(Start.Hour, Start.Minute, 0);

        public LocalTime End { get; set; }
        public TimeSpan EndAsTimeSpan => new TimeSpan(End.Hour, End.Minute, 0);

        /// <summary>
        /// Two ranges are equal when both Start and End match; a null argument or a non-TimeRange
        /// argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otherTimeRange = obj as TimeRange;

            if (otherTimeRange == null) return false;

            return otherTimeRange.Start == Start && End == otherTimeRange.End;
        }

        /// <summary>
        /// Mixes both bounds into the hash, so ranges that are equal under Equals hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Start.GetHashCode() * 17 + End.GetHashCode();
        }
    }
}
