/*
 * The full set of month groups of weekly summaries, tagged with the summary type they describe.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class SessionSummaries : List<GroupedWeeklySessionSummaryByMonthAndYear>
    {
        public SessionSummaries(IEnumerable<GroupedWeeklySessionSummaryByMonthAndYear> items): base(items)
        {
            
        }
        
        public SessionSummaryType Type { get; set; }
    }
}
