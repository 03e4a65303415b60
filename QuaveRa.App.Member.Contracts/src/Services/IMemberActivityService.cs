/*
 * Groups member activity queries: a summary model, activity and history data, and the current and
 * next weekly activity targets, plus a call that invalidates the targets.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts;
using QuaveRa.App.Member.Contracts.Models;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IMemberActivityService
    {
        Task<ActivitySummaryModel> GetMemberActivitySummaryAsync();

        Task<MemberActivityData> GetMemberActivityAsync();

        Task<MemberActivityHistoryData> GetMemberActivityHistoryAsync();

        Task<WeeklyActivityTargetData> GetWeeklyActivityTarget();

        Task<WeeklyActivityTargetData> GetNextWeeklyActivityTarget();

        /// <summary>
        /// The next target takes a nullable count while the current target takes a plain int, so
        /// only this setter accepts null.
        /// </summary>
        Task SetNextWeeklyActivityTargetAsync(int? weeklyTarget);

        Task SetCurrentWeeklyActivityTargetAsync(int weeklyTarget);

        Task InvalidateWeeklyTargetsAsync();
    }
}
