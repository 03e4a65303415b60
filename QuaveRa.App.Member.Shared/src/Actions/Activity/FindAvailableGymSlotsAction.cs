/*
 * Routes a gym-slot option to the gym slot booking page. The action delegate only returns Ok; the
 * page to open is named by NavigationOptions.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Enums.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class FindAvailableGymSlotsAction : IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.FindAvailableGymSlots;
        private const BookingStatus HandledStatus = BookingStatus.GymSlotOption;
        public bool IsButtonEnabled => true;

        /// <summary>
        /// A new options object is built on every read of this property.
        /// </summary>
        public ActionNavigationOptions NavigationOptions => new ActionNavigationOptions("GymSlotBookingPage", NavigationType.Page);

        public bool ShouldPublishUpdateEvent => false;

        public Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            // Both values must match, so FindAvailableGymSlots with any status other than
            // GymSlotOption is not claimed.
            if(action == HandledAction && status == HandledStatus)
            {
                return Task.FromResult(true);
            }
            return Task.FromResult(false);
        }

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => () => Task.FromResult(ActionResult.Ok());

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;
    }
}
