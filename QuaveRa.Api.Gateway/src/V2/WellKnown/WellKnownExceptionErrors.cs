/*
 * Shared, fixed error responses used where no server body applies. Each MessageId is its own field
 * name via nameof, and StatusCode is 503 for maintenance and 500 otherwise.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.WellKnown
{
    public static class WellKnownExceptionErrors
    {
        public static readonly ApiErrorResponse ServerMaintenance =
            new ApiErrorResponse { StatusCode = 503, MessageId = nameof(ServerMaintenance) };

        public static readonly ApiErrorResponse UnavailableConnection =
            new ApiErrorResponse { StatusCode = 500, MessageId = nameof(UnavailableConnection) };

        public static readonly ApiErrorResponse UnexpectedProblem =
            new ApiErrorResponse { StatusCode = 500, MessageId = nameof(UnexpectedProblem) };
    }
}
