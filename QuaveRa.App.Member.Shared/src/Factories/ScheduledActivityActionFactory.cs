/*
 * Resolves the action for a booking action and status, giving the offline action precedence over
 * the injected actions.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Actions.Activity;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Factories
{
    public class ScheduledActivityActionFactory : IScheduledActivityActionFactory
    {
        private readonly IScheduledActivityAction[] _activityActions;
        private readonly IOfflineScheduledActivityAction _offlineScheduledActivityAction;

        public ScheduledActivityActionFactory(IScheduledActivityAction[]
            activityActions, IOfflineScheduledActivityAction offlineScheduledActivityAction)
        {
            _activityActions = activityActions;
            _offlineScheduledActivityAction = offlineScheduledActivityAction;
        }

        public async Task<IScheduledActivityAction> GetAction(BookingAction action, BookingStatus status)
        {
            if (await _offlineScheduledActivityAction.CanHandleAsync(action, status))
            {
                return _offlineScheduledActivityAction;
            }

            // Actions are tried in array order without sorting, so registration order decides
            // between two actions that both handle the pair.
            foreach (var activityAction in _activityActions)
            {
                if (await activityAction.CanHandleAsync(action, status))
                {
                    return activityAction;
                }
            }
            
            // The fallback is the injected UnavailableAction instance; if the array holds none,
            // null is returned.
            return _activityActions.FirstOrDefault(x => x is UnavailableAction);
        }
    }
}
