/*
 * Fallback handler that accepts any ApiExceptionBase and shows its message in an error popup, with
 * each sentence in its own paragraph and the legacy oops code appended. It reports the error as
 * handled once the popup task completes.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Handlers
{
    public class ApiErrorHandler : IErrorHandler
    {
        private readonly IPopupDialogService _popupDialogService;
        public ApiErrorHandler(IPopupDialogService popupDialogService)
        {
            _popupDialogService = popupDialogService;
        }
        public int Order => 500;
        public Task<bool> CanHandleAsync(Exception ex) => Task.FromResult(ex is ApiExceptionBase);
        public async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            var error = ex as ApiExceptionBase;
            var twoNewLines = Environment.NewLine + Environment.NewLine;
            // Only ". " is replaced, so "Busy. Retry later." becomes "Busy." plus two newlines
            // plus "Retry later."; the final period has no trailing space and is untouched.
            var message = ex.Message.Replace(". ", "." + twoNewLines);
            await _popupDialogService.ErrorAsync(message + twoNewLines + "OopsCode: " + error?.LegacyOopsCode);
            return ErrorResult.Handled;
        }
    }
}
