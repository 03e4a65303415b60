/*
 * Thrown for HTTP 403; ForbiddenExceptionHandler responds to it, even inside an
 * AggregateException, by calling LogoutAsync(false).
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class ForbiddenException : ApiExceptionBase
    {
        public ForbiddenException() : base()
        {
        }
        public ForbiddenException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public ForbiddenException(ApiErrorResponse error) : base(error) { }
    }
}
