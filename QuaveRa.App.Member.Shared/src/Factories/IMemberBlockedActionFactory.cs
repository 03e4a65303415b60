/*
 * Declares a lookup that picks a blocked-member action from a member status and the current
 * suspension reason.
 */
using QuaveRa.App.Member.Shared.Actions.MemberBlocked;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Factories
{
    public interface IMemberBlockedActionFactory
    {
        IMemberBlockedAction GetAction(MemberStatus status, SuspendedReason currentReason);
    }
}
