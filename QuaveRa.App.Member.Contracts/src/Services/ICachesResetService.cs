using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    /// <summary>
    /// Service to make reset calls to different cache services.
    /// Useful when resetting cache depending on different scenarios
    /// such as changing gym or logging in with different member.
    /// </summary>
    public interface ICachesResetService
    {
        /// <summary>
        /// Reset member account details caches.
        /// </summary>
        /// <param name="shouldPublishMemberAccountDetailsResetEvent">should publish member details account reset event.</param>
        /// <returns>True if reset all required caches successfully otherwise false.</returns>
        Task<bool> FlushMemberAccountDetailsCachesAsync(bool shouldPublishMemberAccountDetailsResetEvent = true);
    }
}
