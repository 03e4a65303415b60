/*
 * Gym-session reads with caching: sessions within an optional date range, plus people-in-gym data
 * and weekly sessions for a gym id.
 */
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using System.Threading.Tasks;
using System.Threading;
using NodaTime;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedGymSessionsClient
    {
        Task<MemberGymSessions> GetMemberGymSessionsAsync(
            LocalDate? fromDate = null,
            LocalDate? toDate = null,
            CancellationToken? cancellationToken = default);

        Task<PeopleInGym> GetPeopleInGymAsync(
            int gymId,
            CancellationToken? cancellationToken = default);

        Task<GymWeeklySession> GetGymWeeklySessionsAsync(
            int gymId,
            CancellationToken? cancellationToken = default);
    }
}
