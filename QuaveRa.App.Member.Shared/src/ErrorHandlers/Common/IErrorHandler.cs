/*
 * One exception handler: CanHandleAsync tests an exception, HandleExceptionAsync produces an
 * ErrorResult, and Order ranks handlers.
 */
using QuaveRa.App.Common.Services;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.ErrorHandlers.Common
{
    public interface IErrorHandler
    {
        int Order { get; }
        Task<bool> CanHandleAsync(System.Exception ex);
        Task<ErrorResult> HandleExceptionAsync(System.Exception ex);
    }
}
