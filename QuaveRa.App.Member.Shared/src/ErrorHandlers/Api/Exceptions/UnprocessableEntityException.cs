/*
 * Thrown for HTTP 422; unlike its siblings it has no parameterless constructor, so it needs either
 * a message or an error.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class UnprocessableEntityException : ApiExceptionBase
    {
        public UnprocessableEntityException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public UnprocessableEntityException(ApiErrorResponse error) : base(error) { }
    }
}
