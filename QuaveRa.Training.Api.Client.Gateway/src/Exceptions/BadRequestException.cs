/*
 * Subtype of ApiExceptionBase; the error code is optional, so leaving it out sends null to the
 * base.
 */
namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    public class BadRequestException : ApiExceptionBase
    {
        public BadRequestException(string message, string errorCode = null)
            : base(message, errorCode)
        {
        }
    }
}
