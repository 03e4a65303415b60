/*
 * Offers a premium membership upgrade for the UpgradeMembership action when the upgrade service
 * reports one is available, opening the upgrade URL in an embedded browser.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Models.Member;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class UpgradeAction : IScheduledActivityAction
    {
        private readonly IShowUpgradeService _showUpgradeService;

        private const BookingAction HandledAction = BookingAction.UpgradeMembership;

        public bool IsButtonEnabled => true;

        /// <summary>
        /// Null until CanHandleAsync has passed the action check, so read it only after that call.
        /// Each call overwrites it for the whole instance.
        /// </summary>
        public ActionNavigationOptions NavigationOptions { get; private set; }

        public bool ShouldPublishUpdateEvent => false;

        public UpgradeAction(IShowUpgradeService showUpgradeService)
        {
            _showUpgradeService = showUpgradeService;
        }

        public async Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            if (!action.Equals(HandledAction))
            {
                return false;
            }

            // The upgrade option supplies both the availability flag and the URL, so one call
            // drives both the result and the navigation target.
            UpgradeOptionModel upgradeToPremium = await _showUpgradeService.GetPremiumUpgradeOption();
            bool canUpgradeToPremium = upgradeToPremium.IsUpgradeAvailable;
            // Set even when no upgrade is available, just before the false result is returned.
            NavigationOptions = new ActionNavigationOptions(upgradeToPremium.Url, NavigationType.EmbeddedBrowser);

            return canUpgradeToPremium;
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => () => Task.FromResult(ActionResult.Ok());
    }
}
