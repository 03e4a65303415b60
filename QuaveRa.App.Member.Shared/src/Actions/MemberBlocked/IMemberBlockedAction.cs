using QuaveRa.Api.Contracts.V2;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    /// <summary>
    /// An action offered to a blocked member; CanHandle selects it by status and suspension reason.
    /// </summary>
    public interface IMemberBlockedAction
    {
        /// <summary>
        /// Whether or not the execution of blocked action will require your app to be authenticated.
        /// NOTE: This should default to TRUE and <see cref="IUnauthenticatedMemberBlockedAction"/> should be used for unauthenticated actions instead. 
        /// </summary>
        bool ExecutionRequiresAuthentication { get; }
        bool CanHandle(MemberStatus memberStatus, SuspendedReason currentReason);
        string Title { get; }
        string Message { get; }
        string ActionText { get; }
        /// <summary>
        /// Used to rank actions when more than one can handle the same status.
        /// </summary>
        int Priority { get; }
        bool IsWhatsAppAllowed { get; }
        bool IsWebJourney { get; }

        /// <summary>
        /// Set by the host so the action can open a URL in the embedded browser; the action needs
        /// this assigned before it can navigate that way.
        /// </summary>
        Func<string, Task> EmbeddedBrowserNavigation { get; set; }
        bool CanLogOutAfterExecution { get; }

        Task ExecuteAsync();
    }
}
