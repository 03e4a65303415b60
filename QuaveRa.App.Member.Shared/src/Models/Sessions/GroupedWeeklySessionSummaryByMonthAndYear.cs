/*
 * Weekly summaries grouped under one month and year, with an Order value for sorting the groups.
 */
using System.Collections.Generic;
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class GroupedWeeklySessionSummaryByMonthAndYear : List<WeeklySessionSummary>
    {
        /// <summary>
        /// Neither MonthAndYear nor Order is set here, so both stay at their defaults until
        /// assigned.
        /// </summary>
        public GroupedWeeklySessionSummaryByMonthAndYear(IEnumerable<WeeklySessionSummary> items) : base(items)
        {
        }

        public LocalDate MonthAndYear { get; set; }
        public int Order { get; set; }
    }
}
