/*
 * Turns an exception into an ErrorResult through one asynchronous call.
 */
using QuaveRa.App.Common.Services;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.ErrorHandlers.Common
{
    public interface IErrorHandlerFactory
    {
        Task<ErrorResult> HandleExceptionAsync(System.Exception ex);
    }
}
