/*
 * Loads the member's bookings through the cached booking client, optionally flushing that cache
 * first, then reshapes them for display. Gym slots that point at another booked activity are
 * attached to that activity and dropped from the list. The remaining bookings are sorted by local
 * start time and grouped by status, with cancelled bookings always in their own group.
 */
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Models.Bookings;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Bookings
{
    public class BookingsService : IBookingsService
    {
        private readonly ICachedBookingClient _cachedBookingClient;

        public BookingsService(ICachedBookingClient cachedBookingClient)
        {
            _cachedBookingClient = cachedBookingClient;
        }

        public async Task<MemberBookings> GetBookings(bool flushBookingsCache)
        {
            // Invalidate and delete both finish before the read below, so the fetch happens only
            // after the cache has been cleared.
            if (flushBookingsCache)
            {
                await _cachedBookingClient.InvalidateMemberBookingsCacheAsync();
                await _cachedBookingClient.DeleteMemberBookingsCacheAsync();
            }

            var bookingsData = await _cachedBookingClient.GetMemberBookingsAsync();

            LinkGymSlotsToBookedActivities(bookingsData.AllBookings);

            // Sorting happens before grouping, and GroupBy keeps that order inside each group. The
            // groups are then ordered by BookingStatus value. A booking with IsCancelled set goes
            // to the Cancelled group even if its availability says it is booked.
            bookingsData.GroupedBookings = bookingsData.AllBookings.OrderBy(o => o.ScheduledActivity.StartDateTime.LocalDateTime).GroupBy(activity =>
                activity.IsCancelled ? BookingStatus.Cancelled : activity.Availability.BookingStatus)
                .Select(s => new GroupedBookings(s.Key, s.ToList())).OrderBy(x => x.BookingStatus).ToList();

            return bookingsData;
        }

        /// <summary>
        /// Only the first id in BookedActivityIds is matched. A slot whose activity is not in the
        /// list gets no link and stays visible. Removal waits until after the loop because removing
        /// inside it would change allBookings while the Where query is still enumerating it.
        /// </summary>
        private void LinkGymSlotsToBookedActivities(IList<MemberScheduledActivity> allBookings)
        {
            // Link booked gym activities to their Gym Slot
            var bookedGymSlots = new List<MemberScheduledActivity>();
            foreach (var bookedGymSlot in allBookings.Where(x => x.IsGymSlot && x.BookedActivityIds.Count > 0)
            )
            {
                var bookedActivity = allBookings.FirstOrDefault(x =>
                    x.ScheduledActivity.Id == bookedGymSlot.BookedActivityIds.First());
                if (bookedActivity != null)
                {
                    bookedActivity.BookedGymSlot = bookedGymSlot;

                    // Store the slot so we can remove it from display
                    bookedGymSlots.Add(bookedGymSlot);
                }
            }

            // Remove the booked Gym Slots from the primary list so they are not shown
            foreach (var bookedGymSlot in bookedGymSlots) allBookings.Remove(bookedGymSlot);
        }
    }
}
