using System.Threading.Tasks;
using QuaveRa.Api.Contracts;

namespace QuaveRa.App.Member.Contracts.Actions
{
    /// <summary>
    /// Implementations are picked by CanHandle and ordered by Priority.
    /// ExecutionRequiresAuthentication lets the UI handle an unauthenticated state before
    /// ExecuteAsync runs. Title, Message and ActionText are shown directly to the member, so they
    /// should already be translated. An implementation should return true only for the status and
    /// reason pairs it can act on.
    /// </summary>
    public interface IMemberBlockedAction
    {
        /// <summary>
        /// Gets a value indicating whether the action requires authentication.
        /// This provides a mechanism for UI handling to provide a better fail over.
        /// </summary>
        bool ExecutionRequiresAuthentication { get; }

        /// <summary>
        /// Returns whether the action can handle the <see cref="MembershipStatus"/> provided.
        /// This provides support for other <see cref="SuspendedReason"/> which the member can not be in.
        /// </summary>
        /// <param name="membershipStatus">the membership status to handle.</param>
        /// <param name="currentReason">the curent reason if suspended.</param>
        /// <returns>true if handled or not.</returns>
        bool CanHandle(MembershipStatus membershipStatus, SuspendedReason currentReason);

        /// <summary>
        /// Gets the title this action that should be shown to the user.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets the message to show to the user including any pertinent information such as expiry or restart date.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets the action button text for the app to user.
        /// </summary>
        string ActionText { get; }

        /// <summary>
        /// Gets a value indicating the priority for this action.
        /// Lower numbers take top spot in the human readable output.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Executes the action to be performed.
        /// </summary>
        Task ExecuteAsync();
    }
}
