/*
 * Chooses the blocked-member action for a member status and suspension reason.
 */
using System.Linq;
using QuaveRa.App.Member.Shared.Actions.MemberBlocked;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Factories
{
    public class MemberBlockedActionFactory : IMemberBlockedActionFactory
    {
        private readonly IMemberBlockedAction[] _memberBlockedActions;

        public MemberBlockedActionFactory(IMemberBlockedAction[] memberBlockedActions)
        {
            _memberBlockedActions = memberBlockedActions;
        }

        public IMemberBlockedAction GetAction(MemberStatus status, SuspendedReason currentReason)
        {
            // The lowest Priority value is tried first, and ties keep array order because OrderBy
            // is stable. First throws InvalidOperationException when no action can handle the
            // pair.
            return _memberBlockedActions.OrderBy(a => a.Priority).First(x => x.CanHandle(status, currentReason));
        }
    }
}
