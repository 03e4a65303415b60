/*
 * Exception thrown for an HTTP 502 response; it adds nothing to ApiExceptionBase and passes each
 * constructor's arguments straight through.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class BadGatewayException : ApiExceptionBase
    {
        public BadGatewayException() : base() { }
        public BadGatewayException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public BadGatewayException(ApiErrorResponse error) : base(error) { }
    }
}
