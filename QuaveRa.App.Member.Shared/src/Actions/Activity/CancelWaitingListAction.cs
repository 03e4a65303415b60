/*
 * Leaves a waiting list by cancelling the member's booking through CancelActionBase. There is no
 * confirmation dialog, no tracked user event and no navigation target.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public sealed class CancelWaitingListAction : CancelActionBase, IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.LeaveWaitingList;

        public bool IsButtonEnabled => true;

        public CancelWaitingListAction(ICachedBookingClient bookingClient, ICachedMembershipClient membershipClient) : base(bookingClient, membershipClient)
        {

        }

        public Task<bool> CanHandleAsync(BookingAction bookingAction, BookingStatus bookingStatus)
        {
            // Matches on the HandledAction constant alone; the status argument is unused.
            return Task.FromResult(bookingAction.Equals(HandledAction));
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        /// <summary>
        /// Uses the booking id of the waiting-list entry, and the base method always invalidates
        /// membership options afterwards.
        /// </summary>
        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => async () => await CancelBooking(currentActivity.BookingId);

        public ActionNavigationOptions NavigationOptions => null;

        public bool ShouldPublishUpdateEvent => true;
    }
}
