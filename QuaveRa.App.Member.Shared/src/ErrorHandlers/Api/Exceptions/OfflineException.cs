/*
 * Shared parent of MaintenanceException and ConnectionUnavailableException, so
 * OfflineExceptionHandler can catch both with one type test.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class OfflineException : ApiExceptionBase
    {
        public OfflineException() : base() { }
        public OfflineException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public OfflineException(ApiErrorResponse error) : base(error) { }
    }
}
