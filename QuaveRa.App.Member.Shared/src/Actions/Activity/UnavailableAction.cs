/*
 * Shows a disabled button for activities whose booking action is ClassNotAvailable. Its delegate
 * just returns Ok, and nothing is navigated to or tracked.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class UnavailableAction : IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.ClassNotAvailable;

        /// <summary>
        /// False keeps the button inactive for an unavailable class.
        /// </summary>
        public bool IsButtonEnabled => false;

        public ActionNavigationOptions NavigationOptions => null;

        public bool ShouldPublishUpdateEvent => false;

        public Task<bool> CanHandleAsync(BookingAction bookingAction, BookingStatus bookingStatus)
        {
            // The status argument is not used; the match rests on the action alone.
            return Task.FromResult(bookingAction.Equals(BookingAction.ClassNotAvailable));
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => () => Task.FromResult(ActionResult.Ok());
    }
}
