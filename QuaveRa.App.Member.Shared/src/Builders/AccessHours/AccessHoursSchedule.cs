/*
 * Describes one day's access hours as all day, closed, or a StartTime to EndTime range, with the
 * times held as strings.
 */
namespace QuaveRa.App.Member.Shared.Builders.AccessHours
{
    public sealed class AccessHoursSchedule
    {
        public bool IsAllDay { get; }

        public bool IsClosed { get; }

        public string Day { get; }

        public string StartTime { get; }

        public string EndTime { get; }

        /// <summary>
        /// StartTime and EndTime stay null here, and IsAllDay defaults to true.
        /// </summary>
        public AccessHoursSchedule(string day, bool isAllDay = true, bool closed = false)
        {
            Day = day;
            IsAllDay = isAllDay;
            IsClosed = closed;
        }

        /// <summary>
        /// With both flags false, the start and end times hold the day's hours.
        /// </summary>
        public AccessHoursSchedule(string day, string startTime, string endTime)
        {
            Day = day;
            StartTime = startTime;
            EndTime = endTime;
            IsAllDay = false;
            IsClosed = false;
        }
    }
}
