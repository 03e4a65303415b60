/*
 * Marks a 404 Not Found reply and carries its parsed error body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class NotFoundException : ApiExceptionBase
    {
        public NotFoundException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
