/*
 * Checks how ApiResponseProcessorV2 turns HTTP status codes and error bodies into results: success
 * passes quietly, and each error status throws its own exception type, carrying the server's error
 * details or fixed ones.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using QuaveRa.Api.Gateway.V2.Exceptions;
using QuaveRa.Api.Gateway.V2.Processors;
using Xunit;

namespace QuaveRa.Tests.Contracts
{
    public class ResponseProcessorV2Tests
    {
        private static Task Process(HttpStatusCode status, string body)
        {
            // A null body becomes empty content, so a response with no body still has Content to
            // read.
            var response = new HttpResponseMessage(status) { Content = new StringContent(body ?? string.Empty) };
            return new ApiResponseProcessorV2().ProcessResponseAsync(new HttpClient(), response);
        }

        [Fact]
        public async Task Success_statuses_pass_and_a_client_error_carries_the_servers_message_id()
        {
            // 200 with a body and 204 with none both complete without throwing.
            await Process(HttpStatusCode.OK, "{}");
            await Process(HttpStatusCode.NoContent, null);

            // A readable 400 body is parsed into the exception's Error, with its messageId and
            // each inner error keyed by field name.
            var error = await Assert.ThrowsAsync<BadRequestException>(() => Process(HttpStatusCode.BadRequest, "{\"statusCode\":400,\"messageId\":\"BuddyLimitReached\",\"innerErrors\":{\"BuddyId\":\"Not valid\"}}"));
            Assert.Equal("BuddyLimitReached", error.Error.MessageId);
            Assert.Equal("BuddyId", Assert.Single(error.Error.InnerErrors).Key);
        }

        [Fact]
        public async Task Maintenance_ignores_the_body_and_an_unreadable_error_body_is_an_unexpected_problem()
        {
            // 503 gives a fixed message id and status code whatever messageId the body holds.
            var maintenance = await Assert.ThrowsAsync<MaintenanceException>(() => Process(HttpStatusCode.ServiceUnavailable, "{\"messageId\":\"Other\"}"));
            Assert.Equal("ServerMaintenance", maintenance.Error.MessageId);
            Assert.Equal(503, maintenance.Error.StatusCode);

            // An error body that is not JSON gives the generic UnexpectedProblem id instead of a
            // parsing failure.
            var unreadable = await Assert.ThrowsAsync<InternalServerErrorException>(() => Process(HttpStatusCode.InternalServerError, "<html>oops</html>"));
            Assert.Equal("UnexpectedProblem", unreadable.Error.MessageId);

            // 401 throws the system UnauthorizedAccessException, not one of the gateway's
            // exception types.
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => Process(HttpStatusCode.Unauthorized, "{}"));
        }
    }
}
