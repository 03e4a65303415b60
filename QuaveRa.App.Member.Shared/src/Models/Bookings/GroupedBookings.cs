/*
 * A list of scheduled activities tagged with one BookingStatus. The constructor copies the given
 * items and stores the status.
 */
using System.Collections.Generic;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Models.Bookings
{
    public class GroupedBookings : List<MemberScheduledActivity>
    {
        public BookingStatus BookingStatus { get; set; }

        public GroupedBookings(BookingStatus status, IList<MemberScheduledActivity> items) : base(items)
        {
            BookingStatus = status;
        }
    }
}
