/*
 * Thrown for HTTP 404; NotFoundExceptionHandler reports it to error logging as handled and then
 * shows an alert.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class NotFoundException : ApiExceptionBase
    {
        public NotFoundException() : base() { }
        public NotFoundException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public NotFoundException(ApiErrorResponse error) : base(error) { }
    }
}
