/*
 * Turns API availability data into the single UI state an activity shows. The two status checks
 * run before the switch, so a FullyBooked or NonBookable status wins over any booking action. Only
 * after them does the action pick the state.
 */
using QuaveRa.App.Member.Shared.Enums.Bookings;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Bookings
{
    public static class BookingMappingExtensions
    {
        public static ActivityUIState MapActivityUiState(this AvailabilityData availability)
        {
            // For example, FullyBooked status with action JoinWaitingList returns FullyBooked, not
            // WaitingList.
            if (availability.BookingStatus == BookingStatus.FullyBooked) return ActivityUIState.FullyBooked;

            if (availability.BookingStatus == BookingStatus.NonBookable) return ActivityUIState.NonBookable;

            switch (availability.BookingAction)
            {
                // Cancel and None both give Booked, so a bookable status with action None still
                // shows as Booked.
                case BookingAction.Cancel:
                case BookingAction.None:
                    return ActivityUIState.Booked;
                case BookingAction.Book:
                    return ActivityUIState.Available;
                // A waiting list to join, or already being on it, shows as WaitingList.
                case BookingAction.JoinWaitingList:
                case BookingAction.LeaveWaitingList:
                    return ActivityUIState.WaitingList;
                case BookingAction.Upgrade:
                    return ActivityUIState.Upgrade;
                case BookingAction.Unavailable:
                    return ActivityUIState.Unavailable;
                // Any action value not listed above falls back to None rather than throwing.
                default: 
                    return ActivityUIState.None;
            }
        }
    }
}
