/*
 * Booking model for a member: the list of bookings, allowance counts and a derived view of booked
 * activities.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Models.Bookings;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Bookings
{
    public class MemberBookings
    {
        public IList<MemberScheduledActivity> AllBookings { get; set; }
        public int MaxBookingsAllowance { get; set; }
        public int RemainingBookingAllowance { get; set; }
        public int UsedBookingAllowance { get; set; }
        public int AllowedGymSlots { get; set; }
        public IList<GroupedBookings> GroupedBookings { get; set; }

        /// <summary>
        /// Recomputed on each enumeration and null when AllBookings is null; it sorts by local
        /// wall-clock start rather than by instant, so activities in different zones can order
        /// differently than in real time.
        /// </summary>
        public IEnumerable<MemberScheduledActivity> BookedActivities =>
            AllBookings
                ?.Where(x => x.Availability.BookingStatus == QuaveRa.Api.Contracts.V2.BookingStatus.Booked && x.IsCancelled == false)
                .OrderBy(o => o.ScheduledActivity.StartDateTime.LocalDateTime);
    }
}
