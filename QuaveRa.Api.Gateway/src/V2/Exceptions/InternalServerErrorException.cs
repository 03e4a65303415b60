/*
 * Marks a 500 Internal Server Error reply and carries its parsed error body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class InternalServerErrorException : ApiExceptionBase
    {
        public InternalServerErrorException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
