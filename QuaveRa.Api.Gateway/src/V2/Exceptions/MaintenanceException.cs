/*
 * Thrown on 503 replies with the fixed ServerMaintenance error instead of the body.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class MaintenanceException : ApiExceptionBase
    {
        public MaintenanceException(ApiErrorResponse error) : base(error)
        {
        }
    }
}
