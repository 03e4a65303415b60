/*
 * Covers the UpgradeMembership action when no premium upgrade is available, giving a disabled
 * button with no navigation. It is the counterpart of UpgradeAction for the same action.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class UpgradeUnavailableAction : IScheduledActivityAction
    {
        private readonly IShowUpgradeService _showUpgradeService;

        private const BookingAction HandledAction = BookingAction.UpgradeMembership;

        public bool IsButtonEnabled => false;

        public ActionNavigationOptions NavigationOptions => null;

        public bool ShouldPublishUpdateEvent => false;

        public UpgradeUnavailableAction(IShowUpgradeService showUpgradeService)
        {
            _showUpgradeService = showUpgradeService;
        }

        public async Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            // Any other action is rejected before the upgrade service is called.
            if (!action.Equals(HandledAction))
            {
                return false;
            }

            // Availability comes from IsPremiumUpgradeAvailableAsync, a different call from the
            // GetPremiumUpgradeOption used by UpgradeAction, and this returns its negation.
            bool canUpgradeToPremium = await _showUpgradeService.IsPremiumUpgradeAvailableAsync();

            return !canUpgradeToPremium;
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => () => Task.FromResult(ActionResult.Ok());
    }
}
