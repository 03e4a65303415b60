/*
 * Declares session summaries built from a session list: weekly summaries grouped by month and
 * year, chart data built from summaries, and the current month's summary.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Models.Sessions;

namespace QuaveRa.App.Member.Shared.Helpers.Sessions
{
    public interface ISessionSummaryHelper
    {
        IList<GroupedWeeklySessionSummaryByMonthAndYear> CalculateWeeklySessionSummaries(IList<Session> sessions);

        SessionSummaryChart GenerateChartData(SessionSummaries summaries);

        SessionSummary CalculateCurrentMonthSessionSummaries(IList<Session> sessions);
    }
}
