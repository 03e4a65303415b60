/*
 * Subtype of ApiExceptionBase built from a message only, so callers cannot attach an error code
 * and null goes to the base.
 */
using QuaveRa.Training.Api.Client.Gateway.Exceptions;

namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    public class MaintenanceException : ApiExceptionBase
    {
        public MaintenanceException(string message)
            : base(message, null)
        {
        }
    }
}
