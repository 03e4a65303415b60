/*
 * Marks a 409 Conflict reply and carries its parsed error body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class ConflictException : ApiExceptionBase
    {
        public ConflictException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
