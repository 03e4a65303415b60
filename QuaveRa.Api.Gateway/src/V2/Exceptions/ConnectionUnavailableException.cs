/*
 * Thrown by ApiRequestPreprocessorV2 when InternetAccessAvailable reports no access, before any
 * header work.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class ConnectionUnavailableException : ApiExceptionBase
    {
        public ConnectionUnavailableException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
