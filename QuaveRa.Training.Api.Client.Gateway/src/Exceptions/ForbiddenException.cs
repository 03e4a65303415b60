/*
 * Subtype of ApiExceptionBase built from a message alone; its error code is always passed to the
 * base as null.
 */
using QuaveRa.Training.Api.Client.Gateway.Exceptions;

namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    public class ForbiddenException : ApiExceptionBase
    {
        public ForbiddenException(string message) : base(message, null)
        {
        }
    }
}
