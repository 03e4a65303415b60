/*
 * Subtype of ApiExceptionBase whose constructor takes a message and an error code, both required
 * with no default, and hands them unchanged to the base.
 */
using QuaveRa.Training.Api.Client.Gateway.Exceptions;

namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    public class InternalServerErrorException : ApiExceptionBase
    {
        public InternalServerErrorException(string message, string errorCode)
            : base(message, errorCode)
        {
        }
    }
}
