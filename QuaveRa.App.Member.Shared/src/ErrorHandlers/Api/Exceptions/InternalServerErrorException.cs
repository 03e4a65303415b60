/*
 * Thrown for HTTP 500 by BaseApiResponseProcessor; it has no members of its own beyond the three
 * forwarding constructors.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class InternalServerErrorException : ApiExceptionBase
    {
        public InternalServerErrorException() : base() { }
        public InternalServerErrorException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public InternalServerErrorException(ApiErrorResponse error) : base(error) { }
    }
}
