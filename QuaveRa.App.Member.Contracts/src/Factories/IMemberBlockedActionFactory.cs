using QuaveRa.App.Member.Contracts.Actions;
using QuaveRa.Api.Contracts;

namespace QuaveRa.App.Member.Contracts.Factories
{
    /// <summary>
    /// Provides a factory pattern interface for <see cref="IMemberBlockedAction"/>.
    /// </summary>
    public interface IMemberBlockedActionFactory
    {
        /// <summary>
        /// Returns the specific <see cref="IMemberBlockedAction"/> for the given <see cref="MembershipStatus"/>.
        /// </summary>
        /// <param name="status">the member's blocked status.</param>
        /// <param name="currentReason">the member's suspended reason.</param>
        /// <returns>the blocked action or null.</returns>
        IMemberBlockedAction GetAction(MembershipStatus status, SuspendedReason currentReason);
    }
}
