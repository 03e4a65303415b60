/*
 * Summary for one week, copying the base totals and adding the week's date range and sort order.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class WeeklySessionSummary : SessionSummary
    {
        /// <summary>
        /// Only the base totals are copied, so the week dates, WeekDates text and Order keep their
        /// defaults until set.
        /// </summary>
        public WeeklySessionSummary(SessionSummary summary) : base(summary)
        {
        }

        public LocalDate WeekStartDate { get; set; }
        public LocalDate WeekEndDate { get; set; }
        public string WeekDates { get; set; }
        public int Order { get; set; }
    }
}
