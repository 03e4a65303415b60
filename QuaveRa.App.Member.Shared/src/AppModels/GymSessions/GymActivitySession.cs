/*
 * Describes a booked activity session: booking id, activity type and attendance status on top of
 * Session.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class GymActivitySession : Session
    {
        public string BookingId { get; set; }

        public ActivityType Type { get; set; }

        public ActivityAttendedStatus AttendedStatus { get; set; }
    }
}
