/*
 * Maps the customer API v2 booking routes onto typed calls. These read one scheduled activity,
 * list those of a gym or an instructor, list, make and cancel the member's bookings, and clear the
 * caches behind two routes. Every call hands a relative route to SendAsync, and V2ClientBase, with
 * the injected v2 request preprocessor and response processor, does the rest. Each method has a
 * twin without a token that passes CancellationToken.None.
 */
namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V2;

    /// <summary>
    /// Bookings of the member and the scheduled activities of gyms and instructors.
    /// </summary>
    public class BookingV2Client : V2ClientBase, IBookingV2Client
    {
        public BookingV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<MemberScheduledActivityData> GetScheduledActivityByIdAsync(string scheduledActivityId)
            => GetScheduledActivityByIdAsync(scheduledActivityId, CancellationToken.None);

        /// <summary>
        /// The id is sent as a query pair, not as part of the path, and the body is null, as for
        /// every GET here.
        /// </summary>
        public Task<MemberScheduledActivityData> GetScheduledActivityByIdAsync(string scheduledActivityId, CancellationToken cancellationToken)
            => SendAsync<MemberScheduledActivityData>(HttpMethod.Get, WithQuery("api/v2/bookings/scheduledActivity", ("scheduledActivityId", scheduledActivityId)), null, cancellationToken);

        public Task<List<MemberScheduledActivityData>> GetScheduledActivitiesByGymAsync(int gymId)
            => GetScheduledActivitiesByGymAsync(gymId, CancellationToken.None);

        /// <summary>
        /// gymId is an int, while the instructor lookup below takes a string external id. Each goes
        /// into the query under its own name.
        /// </summary>
        public Task<List<MemberScheduledActivityData>> GetScheduledActivitiesByGymAsync(int gymId, CancellationToken cancellationToken)
            => SendAsync<List<MemberScheduledActivityData>>(HttpMethod.Get, WithQuery("api/v2/bookings/scheduledActivities/gym", ("gymId", gymId)), null, cancellationToken);

        public Task<List<MemberScheduledActivityData>> GetScheduledActivitiesByInstructorAsync(string instructorExternalId)
            => GetScheduledActivitiesByInstructorAsync(instructorExternalId, CancellationToken.None);

        public Task<List<MemberScheduledActivityData>> GetScheduledActivitiesByInstructorAsync(string instructorExternalId, CancellationToken cancellationToken)
            => SendAsync<List<MemberScheduledActivityData>>(HttpMethod.Get, WithQuery("api/v2/bookings/scheduledActivities/instructor", ("instructorExternalId", instructorExternalId)), null, cancellationToken);

        public Task<MemberBookingsData> GetMemberBookingsAsync()
            => GetMemberBookingsAsync(CancellationToken.None);

        /// <summary>
        /// This GET and the POST and DELETE below share the route bookings/member. The HTTP method
        /// alone picks listing, booking or cancelling.
        /// </summary>
        public Task<MemberBookingsData> GetMemberBookingsAsync(CancellationToken cancellationToken)
            => SendAsync<MemberBookingsData>(HttpMethod.Get, "api/v2/bookings/member", null, cancellationToken);

        public Task<BookScheduledActivityActionResult> BookMemberOntoScheduledActivityAsync(string scheduledActivityId)
            => BookMemberOntoScheduledActivityAsync(scheduledActivityId, CancellationToken.None);

        /// <summary>
        /// Booking is a POST whose only input is the scheduledActivityId query pair, and the body
        /// argument is null.
        /// </summary>
        public Task<BookScheduledActivityActionResult> BookMemberOntoScheduledActivityAsync(string scheduledActivityId, CancellationToken cancellationToken)
            => SendAsync<BookScheduledActivityActionResult>(HttpMethod.Post, WithQuery("api/v2/bookings/member", ("scheduledActivityId", scheduledActivityId)), null, cancellationToken);

        public Task<CancelMemberBookingActionResult> CancelMemberBookingAsync(string bookingId)
            => CancelMemberBookingAsync(bookingId, CancellationToken.None);

        /// <summary>
        /// Cancelling is keyed by bookingId, a different query name from the scheduledActivityId
        /// used to book.
        /// </summary>
        public Task<CancelMemberBookingActionResult> CancelMemberBookingAsync(string bookingId, CancellationToken cancellationToken)
            => SendAsync<CancelMemberBookingActionResult>(HttpMethod.Delete, WithQuery("api/v2/bookings/member", ("bookingId", bookingId)), null, cancellationToken);

        public Task<DeleteBookingsCacheActionResult> DeleteMemberBookingsCacheAsync()
            => DeleteMemberBookingsCacheAsync(CancellationToken.None);

        /// <summary>
        /// Clears the cache of the member's bookings. It takes no id, unlike the scheduled activity
        /// cache call below, which names one activity in its query.
        /// </summary>
        public Task<DeleteBookingsCacheActionResult> DeleteMemberBookingsCacheAsync(CancellationToken cancellationToken)
            => SendAsync<DeleteBookingsCacheActionResult>(HttpMethod.Delete, "api/v2/bookings/member/cache", null, cancellationToken);

        public Task<DeleteScheduledActivityCacheActionResult> DeleteScheduledActivitiesCacheAsync(string scheduledActivityId)
            => DeleteScheduledActivitiesCacheAsync(scheduledActivityId, CancellationToken.None);

        public Task<DeleteScheduledActivityCacheActionResult> DeleteScheduledActivitiesCacheAsync(string scheduledActivityId, CancellationToken cancellationToken)
            => SendAsync<DeleteScheduledActivityCacheActionResult>(HttpMethod.Delete, WithQuery("api/v2/bookings/scheduledActivity/cache", ("scheduledActivityId", scheduledActivityId)), null, cancellationToken);
    }
}
