/*
 * Thrown for HTTP 409 by BaseApiResponseProcessor; it only forwards its constructor arguments to
 * ApiExceptionBase.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class ConflictException : ApiExceptionBase
    {
        public ConflictException() : base() { }
        public ConflictException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public ConflictException(ApiErrorResponse error) : base(error) { }
    }
}
