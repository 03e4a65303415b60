/*
 * Marks a 400 Bad Request reply and carries its parsed error body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class BadRequestException : ApiExceptionBase
    {
        public BadRequestException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
