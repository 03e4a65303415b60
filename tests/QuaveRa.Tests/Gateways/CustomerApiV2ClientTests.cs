/*
 * Tests the v2 customer API clients through the recording fake handler. Booking wires a
 * BookingV2Client to ApiRequestPreprocessorV2, with Plumbing in all five provider slots, and to
 * ApiResponseProcessorV2. The tests cover four things: a POST carrying the route, auth, language
 * and brand headers; nested booking JSON read into enums, zoned times and week days; 204 giving
 * null and 404 raising NotFoundException with the server's messageId; and the offline check
 * failing before anything reaches the handler.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.Api.Gateway.V2.Exceptions;
using QuaveRa.Api.Gateway.V2.Processors;
using Xunit;

namespace QuaveRa.Tests.Gateways
{
    public class CustomerApiV2ClientTests
    {
        /// <summary>
        /// The optional plumbing lets a test change Online and keep the same handler. It must wrap
        /// that handler, or the calls would never appear in handler.Requests.
        /// </summary>
        private static BookingV2Client Booking(RecordingHandler handler, Plumbing plumbing = null)
        {
            plumbing = plumbing ?? new Plumbing(handler);
            var preprocessor = new ApiRequestPreprocessorV2(plumbing, plumbing, plumbing, plumbing, plumbing);
            return new BookingV2Client(plumbing, preprocessor, new ApiResponseProcessorV2());
        }

        [Fact]
        public async Task Booking_posts_to_the_member_bookings_route_with_the_headers_and_reads_the_result()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK, "{\"messageId\":\"BookingConfirmed\"}");

            // The id holds a space and a slash. The expected query shows them escaped as %20 and
            // %2F, so the slash cannot split the path.
            var result = await Booking(handler).BookMemberOntoScheduledActivityAsync("SA 1/2");

            var request = handler.Requests.Single();
            Assert.Equal(HttpMethod.Post, request.Method);
            Assert.Equal("http://127.0.0.1:5999/api/v2/bookings/member?scheduledActivityId=SA%201%2F2", request.RequestUri.AbsoluteUri);
            Assert.Equal("Bearer token-1", request.Headers.Authorization.ToString());
            Assert.Equal("en-GB", request.Headers.AcceptLanguage.Single().Value);
            // The brand header value is the one Plumbing returns from GetBrandHeaderAsync.
            Assert.Equal("pguk", request.Headers.GetValues("X-PureBrand").Single());
            Assert.Equal("BookingConfirmed", result.MessageId);
        }

        [Fact]
        public async Task Member_bookings_are_read_with_the_names_and_times_the_app_uses()
        {
            // The start time puts an instant and a zone id in one string. It falls in London's
            // zero winter offset, so 10:00Z reads as local hour 10, which is checked below; a
            // summer instant would give 11. The start time "6:00:00" has a one-digit hour, and
            // reopenDate is an explicit null.
            var body = "{\"allBookings\":[{\"bookingId\":\"B1\",\"waitingListPosition\":2,"
                + "\"availability\":{\"canBeBooked\":false,\"bookingStatus\":\"Waitlisted\",\"bookingAction\":\"LeaveWaitingList\"},"
                + "\"scheduledActivity\":{\"id\":\"SA1\",\"type\":\"Gym\",\"startDateTime\":\"2024-03-05T10:00:00Z Europe/London\","
                + "\"gym\":{\"id\":7,\"status\":\"Preopen\",\"gymAccess\":{\"reopenDate\":null,\"standardOpeningTimes\":[{\"dayOfWeek\":\"Monday\",\"startTime\":\"6:00:00\",\"endTime\":\"22:00:00\",\"isHoliday\":true}]}}}}],"
                + "\"usedBookingAllowance\":1,\"maxBookingsAllowance\":4}";
            var handler = new RecordingHandler(HttpStatusCode.OK, body);

            var bookings = await Booking(handler).GetMemberBookingsAsync();

            Assert.Equal("http://127.0.0.1:5999/api/v2/bookings/member", handler.Requests.Single().RequestUri.AbsoluteUri);
            var booking = bookings.AllBookings.Single();
            Assert.Equal(BookingStatus.Waitlisted, booking.Availability.BookingStatus);
            Assert.Equal(BookingAction.LeaveWaitingList, booking.Availability.BookingAction);
            Assert.Equal(ActivityType.Gym, booking.ScheduledActivity.Type);
            Assert.Equal(GymStatus.Preopen, booking.ScheduledActivity.Gym.Status);
            Assert.Equal(10, booking.ScheduledActivity.StartDateTime.Hour);
            Assert.Equal("Europe/London", booking.ScheduledActivity.StartDateTime.Zone.Id);
            var openingTime = booking.ScheduledActivity.Gym.GymAccess.StandardOpeningTimes.Single();
            // The v2 contracts use System.DayOfWeek, while the v1 live-chat hours use NodaTime's
            // IsoDayOfWeek.
            Assert.Equal(DayOfWeek.Monday, openingTime.DayOfWeek);
            Assert.True(openingTime.IsHoliday);
            Assert.Null(booking.ScheduledActivity.Gym.GymAccess.ReopenDate);
            Assert.Equal(1, bookings.UsedBookingAllowance);
        }

        [Fact]
        public async Task No_content_gives_null_and_an_error_status_throws_with_the_servers_message()
        {
            // With no body given, the handler sends a 204 with no content, and the client must
            // give null instead of throwing.
            var none = new Plumbing(new RecordingHandler(HttpStatusCode.NoContent));
            var noMessage = await new MessagesV2Client(none, new ApiRequestPreprocessorV2(none, none, none, none, none), new ApiResponseProcessorV2())
                .GetGlobalMessageAsync();
            Assert.Null(noMessage);

            var handler = new RecordingHandler(HttpStatusCode.NotFound, "{\"statusCode\":404,\"messageId\":\"ScheduledActivityNotFound\"}");
            // The 404 body's messageId is exposed through the exception's Error object.
            var error = await Assert.ThrowsAsync<NotFoundException>(() => Booking(handler).GetScheduledActivityByIdAsync("missing"));
            Assert.Equal("ScheduledActivityNotFound", error.Error.MessageId);
        }

        [Fact]
        public async Task Offline_calls_fail_before_anything_is_sent()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK, "[]");
            // Online is read through the connection-service slot of the same Plumbing that the
            // preprocessor uses.
            var plumbing = new Plumbing(handler) { Online = false };

            await Assert.ThrowsAsync<ConnectionUnavailableException>(() => Booking(handler, plumbing).GetScheduledActivitiesByGymAsync(7));
            // An empty Requests list shows that the connectivity check ran before any send.
            Assert.Empty(handler.Requests);
        }
    }
}
