/*
 * An OfflineException thrown for HTTP 503, with the fixed
 * WellKnownExceptionErrors.ServerMaintenance error instead of the response body.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class MaintenanceException : OfflineException
    {
        public MaintenanceException() : base() { }
        public MaintenanceException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public MaintenanceException(ApiErrorResponse error) : base(error) { }
    }
}
