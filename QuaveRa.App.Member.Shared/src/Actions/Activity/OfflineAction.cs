/*
 * Produces a disabled action button while the device has no internet access, whatever booking
 * action or status it is asked about.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class OfflineAction : IOfflineScheduledActivityAction
    {
        private readonly IConnectionService _connectionService;

        public bool IsButtonEnabled => false;

        public ActionNavigationOptions NavigationOptions => null;

        public bool ShouldPublishUpdateEvent => false;

        public OfflineAction(IConnectionService connectionService)
        {
            _connectionService = connectionService;
        }

        public Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            // Both arguments are ignored. The result is true whenever InternetAccessAvailable
            // reports false, so this can claim any action while offline.
            return Task.FromResult(!_connectionService.InternetAccessAvailable());
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => () => Task.FromResult(ActionResult.Ok());
    }
}
