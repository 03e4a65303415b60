/*
 * One button action for a scheduled activity: CanHandleAsync uses the booking action and status to
 * decide whether the action applies, and GetUserEvent names the tracking event.
 */
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public interface IScheduledActivityAction
    {
        bool IsButtonEnabled { get; }
        ActionNavigationOptions NavigationOptions { get; }
        bool ShouldPublishUpdateEvent { get; }
        Task<bool> CanHandleAsync(BookingAction availableAction, BookingStatus bookingStatus);
        /// <summary>
        /// Returns the work unexecuted as a delegate, so the caller decides when it runs.
        /// </summary>
        Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity);
        UserEventType GetUserEvent(MemberScheduledActivity currentActivity);
    }
}
