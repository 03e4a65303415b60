/*
 * Booking API access with caching: reads of scheduled activities and member bookings, writes that
 * book or cancel, and two ways to drop cached data, either Delete calls that return API action
 * results or Invalidate calls that return nothing. Every method except the two Invalidate calls
 * takes an optional nullable CancellationToken that defaults to null.
 */
using QuaveRa.Api.Contracts.V2;
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedBookingClient
    {
        /// <summary>
        /// Reads return app models such as MemberScheduledActivity, while the writes return V2 API
        /// action result types.
        /// </summary>
        Task<MemberScheduledActivity> GetScheduledActivityByIdAsync(
            string scheduledActivityId,
            CancellationToken? cancellationToken = default);

        Task<List<MemberScheduledActivity>> GetScheduledActivitiesByGymAsync(
            int gymId,
            CancellationToken? cancellationToken = default);

        Task<MemberBookings> GetMemberBookingsAsync(
            CancellationToken? cancellationToken = default);

        Task<BookScheduledActivityActionResult> BookMemberOntoScheduledActivityAsync(
            string scheduledActivityId,
            CancellationToken? cancellationToken = default);

        Task<CancelMemberBookingActionResult> CancelMemberBookingAsync(
            string bookingId,
            CancellationToken? cancellationToken = default);

        Task<DeleteBookingsCacheActionResult> DeleteMemberBookingsCacheAsync(
            CancellationToken? cancellationToken = default);

        Task<DeleteScheduledActivityCacheActionResult> DeleteScheduledActivitiesCacheAsync(
            string scheduledActivityId,
            CancellationToken? cancellationToken = default);

        Task InvalidateScheduledActivitiesCacheAsync(string scheduledActivityId = null);

        Task InvalidateMemberBookingsCacheAsync();
    }
}
