/*
 * Thrown for HTTP 400; BadRequestExceptionHandler shows its plain message when it is legacy and a
 * translated alert otherwise.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class BadRequestException : ApiExceptionBase
    {
        public BadRequestException() : base() { }
        public BadRequestException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public BadRequestException(ApiErrorResponse error) : base(error) { }
    }
}
