/*
 * Holds a time-of-day range as NodaTime start and end values, with minute-precision TimeSpan
 * views; a new instance defaults to the whole day, and equality compares both ends.
 */
using System;
using NodaTime;

namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class TimeRange
    {
        public LocalTime Start { get; set; }
        /// <summary>
        /// Seconds are dropped: a Start of 09:30:45 yields 09:30:00.
        /// </summary>
        public TimeSpan StartAsTimeSpan => new TimeSpan(Start.Hour, Start.Minute, 0);
        public LocalTime End { get; set; }
        public TimeSpan EndAsTimeSpan => new TimeSpan(End.Hour, End.Minute, 0);

        /// <summary>
        /// Starts with MaxValue's bounds, 00:00 to 23:59.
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

        public override bool Equals(object obj)
        {
            return obj is TimeRange a && a.Start == Start && End == a.End;
        }

        public override int GetHashCode()
        {
            return Start.GetHashCode() * 17 + End.GetHashCode();
        }

        public static TimeRange MaxValue = new TimeRange(new LocalTime(0, 0),new LocalTime(23, 59));
    }
}
