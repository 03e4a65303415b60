/*
 * An OfflineException subtype with no members of its own, so the offline handler treats it as a
 * lost connection rather than as maintenance.
 */
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class ConnectionUnavailableException : OfflineException
    {
        public ConnectionUnavailableException() : base() { }
        public ConnectionUnavailableException(string message, string oopsCode = null) : base(message, oopsCode) { }
        public ConnectionUnavailableException(ApiErrorResponse error) : base(error) { }
    }
}
