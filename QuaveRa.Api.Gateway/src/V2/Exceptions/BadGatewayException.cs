/*
 * Marks a 502 Bad Gateway reply and carries its parsed error body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class BadGatewayException : ApiExceptionBase
    {
        public BadGatewayException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
