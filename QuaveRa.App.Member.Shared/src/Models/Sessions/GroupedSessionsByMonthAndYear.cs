/*
 * Sessions that share one month and year, kept as a list so they can be shown as one group.
 */
using System.Collections.Generic;
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class GroupedSessionsByMonthAndYear : List<Session>
    {
        /// <summary>
        /// The items are copied into the list, and MonthAndYear must be set on its own after
        /// construction.
        /// </summary>
        public GroupedSessionsByMonthAndYear(IEnumerable<Session> items) : base(items)
        {
        }

        public LocalDate MonthAndYear { get; set; }
    }
}
