using System.Threading.Tasks;
using QuaveRa.Api.Gateway.Clients;

namespace QuaveRa.App.Member.Contracts.CachedClients
{
    /// <summary>
    /// Interface that should be implemented by an object to enable cache removal
    /// through integration of decorating composites.
    /// </summary>
    public interface ICachedMemberClient : IMemberClient
    {
        /// <summary>
        /// Each call clears only its own cached area, so after a change, call every one whose data
        /// is affected.
        /// </summary>
        Task InvalidateMemberBookingsAsync();

        Task InvalidateMemberNotificationsAsync();

        Task InvalidateMembershipAsync();

        Task InvalidateMembershipOptionsAsync();

        Task InvalidateMemberDetailsAsync();

        Task InvalidateMemberActivityAsync();

        Task InvalidateMemberPrivilegesAsync();

        Task InvalidateMemberAchievementsAsync();

        Task InvalidateMemberBuddiesAsync();

        Task InvalidateWeeklyTargetsAsync();
    }
}
