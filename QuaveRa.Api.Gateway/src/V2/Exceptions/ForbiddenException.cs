/*
 * Marks a 403 Forbidden reply and carries its parsed error body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class ForbiddenException : ApiExceptionBase
    {
        public ForbiddenException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
