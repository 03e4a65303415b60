/*
 * Returns workout sessions over two ranges: since the achievements start date, and across the
 * history week range. The history range is also available grouped by month and year.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Models.Sessions;

namespace QuaveRa.App.Member.Shared.Services.Sessions
{
    public interface IWorkoutSessionService
    {
        Task<IList<Session>> GetAllSessionsSinceAchievementsStartDate();

        Task<IList<Session>> GetAllSessionsDuringHistoryWeekRange();

        Task<IList<GroupedSessionsByMonthAndYear>> GetAllSessionsDuringHistoryWeekRangeGroupedByMonth();
    }
}
