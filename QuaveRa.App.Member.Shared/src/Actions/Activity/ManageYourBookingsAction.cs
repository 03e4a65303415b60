/*
 * Handles ManageBooking by directing to the bookings tab page with the Booked tab selected. The
 * action delegate itself only returns Ok and publishes no update event.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class ManageYourBookingsAction : IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.ManageBooking;

        public bool IsButtonEnabled => true;

        /// <summary>
        /// The third argument selects the tab item, taken from BookingsTabIdProvider.Booked.
        /// </summary>
        public ActionNavigationOptions NavigationOptions => new ActionNavigationOptions("BookingsTabPage", NavigationType.Page, BookingsTabIdProvider.Booked);

        public bool ShouldPublishUpdateEvent => false;

        public Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            // Only the action is compared; status is unused.
            return Task.FromResult(action.Equals(BookingAction.ManageBooking));
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => () => Task.FromResult(ActionResult.Ok());
    }
}
