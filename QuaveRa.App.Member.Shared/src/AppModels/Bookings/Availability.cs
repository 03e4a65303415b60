/*
 * Carries whether something can be booked, together with its booking status and the booking action
 * on offer.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Bookings
{
    public class Availability
    {
        public bool CanBeBooked { get; set; } 
        
        public BookingStatus BookingStatus { get; set; }
        
        public BookingAction BookingAction { get; set; }
        
    }
}
