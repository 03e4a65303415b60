/*
 * Subtype of ApiExceptionBase; the error code parameter may be left out, in which case the base
 * receives null.
 */
namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    public class NotFoundException : ApiExceptionBase
    {
        public NotFoundException(string message, string errorCode = null)
            : base(message, errorCode)
        {
        }
    }
}
