/*
 * Subtype of ApiExceptionBase whose constructor needs both a message and an error code and passes
 * them straight to the base.
 */
namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    public class BadGatewayException : ApiExceptionBase
    {
        public BadGatewayException(string message, string errorCode)
            : base(message, errorCode)
        {
        }
    }
}
