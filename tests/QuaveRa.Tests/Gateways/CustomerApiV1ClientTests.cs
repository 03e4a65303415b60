/*
 * Tests the v1 customer API clients against a fake HTTP handler that records what the client
 * sends. A single Plumbing instance fills every provider slot of the client and of
 * ApiRequestPreprocessor, so the test controls the connection, token, culture and base URI.
 * Responses go through GatewayV1Processor into the gateway's own processor. The first test checks
 * the route, the auth and language headers, and how the live-chat JSON becomes a zone and NodaTime
 * times. The second test expects a plain-text culture echo back as a string, and a 500 to raise an
 * exception that carries the server's error code.
 */
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.Api.Gateway.Processors;
using QuaveRa.Api.Gateway.V1.Clients;
using Xunit;

namespace QuaveRa.Tests.Gateways
{
    public class CustomerApiV1ClientTests
    {
        /// <summary>
        /// The app gives the v1 clients its own processor; here the gateway's v1 processor plays it.
        /// </summary>
        private sealed class GatewayV1Processor : QuaveRa.Api.Contracts.Interfaces.IResponseProcessor
        {
            /// <summary>
            /// Builds a new gateway ApiResponseProcessor for each response and forwards to it, so
            /// the status-to-exception mapping checked in the second test comes from that
            /// processor.
            /// </summary>
            public System.Threading.Tasks.Task ProcessResponseAsync(System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage response)
                => new ApiResponseProcessor().ProcessResponseAsync(client, response);
        }

        [Fact]
        public async Task Live_chat_is_read_from_the_v1_help_route_under_the_customer_api_base()
        {
            // The v1 preprocessor sends the UI culture of the calling thread, as the app sets it.
            CultureInfo.CurrentUICulture = new CultureInfo("en-GB");
            // There is only one hours entry, so Single() below finds it. The text "Tuesday" should
            // come back as IsoDayOfWeek.Tuesday, and "17:30:00" as LocalTime(17, 30).
            var body = "{\"url\":\"https://chat.example/gym\",\"timeZone\":\"Europe/London\","
                + "\"operationalHours\":[{\"dayOfWeek\":\"Tuesday\",\"openTime\":\"09:00:00\",\"closeTime\":\"17:30:00\"}]}";
            var handler = new RecordingHandler(HttpStatusCode.OK, body);
            var plumbing = new Plumbing(handler);
            var client = new HelpClient(plumbing, new ApiRequestPreprocessor(plumbing, plumbing, plumbing), new GatewayV1Processor(), plumbing);

            var liveChat = await client.GetLiveChatAsync();

            var request = handler.Requests.Single();
            // The expected address is Plumbing's base URI followed by the v1 help route.
            Assert.Equal("http://127.0.0.1:5999/api/v1/help/livechat", request.RequestUri.AbsoluteUri);
            Assert.Equal("Bearer token-1", request.Headers.Authorization.ToString());
            // The thread's UI culture and Plumbing's culture are both en-GB here, so this check
            // cannot tell which of the two supplied the header.
            Assert.Equal("en-GB", request.Headers.AcceptLanguage.Single().Value);
            // The time-zone string in the body must come back as a zone object with the same id.
            Assert.Equal("Europe/London", liveChat.TimeZone.Id);
            var hours = liveChat.OperationalHours.Single();
            Assert.Equal(IsoDayOfWeek.Tuesday, hours.DayOfWeek);
            Assert.Equal(new LocalTime(17, 30), hours.CloseTime);
        }

        [Fact]
        public async Task The_culture_echo_is_read_as_plain_text_and_a_server_error_throws()
        {
            CultureInfo.CurrentUICulture = new CultureInfo("en-GB");
            // The handler labels this body as JSON, yet the client is expected to return the raw
            // text "en-GB" unchanged.
            var plumbing = new Plumbing(new RecordingHandler(HttpStatusCode.OK, "en-GB"));
            var client = new DiagnosticClient(plumbing, new ApiRequestPreprocessor(plumbing, plumbing, plumbing), new GatewayV1Processor(), plumbing);
            Assert.Equal("en-GB", await client.GetAcceptLanguageHeaderAsync());

            // The failing call gets its own Plumbing and handler, so its request is kept apart
            // from the successful call above.
            var failing = new Plumbing(new RecordingHandler(HttpStatusCode.InternalServerError, "{\"errorCode\":\"S1\",\"message\":\"Down\"}"));
            var failingClient = new DiagnosticClient(failing, new ApiRequestPreprocessor(failing, failing, failing), new GatewayV1Processor(), failing);
            var error = await Assert.ThrowsAsync<QuaveRa.Api.Gateway.Exceptions.InternalServerErrorException>(() => failingClient.GetHeadersAsync());
            // The errorCode field of the 500 body must reach the exception's ErrorCode.
            Assert.Equal("S1", error.ErrorCode);
        }
    }
}
