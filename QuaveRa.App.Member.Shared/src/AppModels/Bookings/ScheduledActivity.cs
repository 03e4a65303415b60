/*
 * A timed activity instance at a gym, adding id, zoned start and end, duration, instructor, studio
 * and capacity counts to the inherited Activity members.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Gyms;

namespace QuaveRa.App.Member.Shared.AppModels.Bookings
{
    public class ScheduledActivity : Activity
    {
        public string Id { get; set; }
        public Gym Gym { get; set; }
        /// <summary>
        /// ZonedDateTime keeps the zone, so the local start used for booking order and automation
        /// ids stays available.
        /// </summary>
        public ZonedDateTime StartDateTime { get; set; }
        public ZonedDateTime EndDateTime { get; set; }
        public int DurationMinutes { get; set; }
        public string InstructorName { get; set; }
        public string Studio { get; set; }
        public int AvailableSpaces { get; set; }
        public int WaitingListCount { get; set; }
        public int AvailableWaitingListSpaces { get; set; }

        public bool IsGymSlotRequired { get; set; }
    }
}
