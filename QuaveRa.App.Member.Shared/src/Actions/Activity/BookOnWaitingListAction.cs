/*
 * Joins the waiting list for a scheduled activity with no confirmation dialog, reusing
 * BookActivity from BookActionBase. Unlike BookAction, it does not pass true for
 * invalidateMembershipOptions, so cached membership options stay untouched, and it shows no
 * calendar prompt.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    [ResourceClass(Category = "ClassDetailsPageText")]
    public sealed class BookOnWaitingListAction : BookActionBase, IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.JoinWaitingList;

        public bool IsButtonEnabled => true;

        public BookOnWaitingListAction(ICachedBookingClient bookingClient, ICachedMembershipClient membershipClient) : base(bookingClient, membershipClient)
        {
        }

        public Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            // Only the action is compared; the status argument is not used.
            return Task.FromResult(action.Equals(BookingAction.JoinWaitingList));
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        /// <summary>
        /// The activity's scheduled id is booked directly, and the base method returns Ok with the
        /// server message id.
        /// </summary>
        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => async () => await BookActivity(currentActivity.ScheduledActivity.Id);

        public ActionNavigationOptions NavigationOptions => null;

        public bool ShouldPublishUpdateEvent => true;
    }
}
