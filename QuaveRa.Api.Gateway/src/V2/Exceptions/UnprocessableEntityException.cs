/*
 * Thrown for status 422 replies, carrying the error parsed from the reply body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class UnprocessableEntityException : ApiExceptionBase
    {
        public UnprocessableEntityException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
