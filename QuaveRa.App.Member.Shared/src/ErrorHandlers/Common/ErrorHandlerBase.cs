/*
 * Base for handlers bound to one exception type T: CanHandleAsync accepts an exception that is a T
 * or a subclass of T, and null never matches. Subclasses supply Order and HandleExceptionAsync and
 * call the protected helpers, each of which shows a translated message through a popup or a toast
 * and returns Handled. The helpers only display; none of them logs the exception.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Member.Shared.ErrorHandlers.Common
{
    public abstract class ErrorHandlerBase<T> : IErrorHandler where T : Exception
    {
        public readonly IErrorMessageHelper _errorMessageHelper;
        public readonly IPopupDialogService _popupDialogService;
        private readonly IDialogService _dialogService;

        public abstract int Order { get; }

        public ErrorHandlerBase(
            IErrorMessageHelper errorMessageHelper,
            IPopupDialogService popupDialogService,
            IDialogService dialogService)
        {
            _errorMessageHelper = errorMessageHelper;
            _popupDialogService = popupDialogService;
            _dialogService = dialogService;
        }

        public virtual async Task<bool> CanHandleAsync(Exception ex)
        {
            return ex is T;
        }

        public abstract Task<ErrorResult> HandleExceptionAsync(Exception ex);

        protected async Task<ErrorResult> DisplayDebugAlert(string exceptionType, string messageId, params object[] args)
        {
            // exceptionType and messageId fill the debug message, and Debugger.Break runs only
            // after the popup call has completed.
            var message = _errorMessageHelper.GetTranslatedErrorMessage("DebugApiErrorMessage", true, exceptionType, messageId);
            await _popupDialogService.ErrorAsync(message);
            Debugger.Break();
            return ErrorResult.Handled;
        }

        protected async Task<ErrorResult> DisplayTranslatedAlertAsync(ApiExceptionBase error, params object[] args)
        {
            // Reads error.Error.InnerErrors, so the exception must carry a non-null Error.
            var convertedError = ConvertToApiErrorResponse(error);
            var message = _errorMessageHelper.GetTranslatedErrorMessage(convertedError, args);
            await _popupDialogService.ErrorAsync(message);
            return ErrorResult.Handled;
        }

        protected async Task<ErrorResult> DisplayOopsCodeAlertAsync(string oopsCode)
        {
            var message = _errorMessageHelper.GetTranslatedErrorMessage("OopsCodeErrorMessage", true, oopsCode);
            await _popupDialogService.ErrorAsync(message);
            return ErrorResult.Handled;
        }

        private ApiErrorResponse ConvertToApiErrorResponse(ApiExceptionBase exception)
        {
            // The exception's Message is passed on as the MessageId, with LegacyOopsCode as the
            // OopsCode and the inner errors taken from its Error.
            return new ApiErrorResponse
            {
                MessageId = exception.Message,
                OopsCode = exception.LegacyOopsCode,
                InnerErrors = exception.Error.InnerErrors
            };
        }

        protected ErrorResult DisplayTranslatedToast(string errorKey, params object[] args)
        {
            var message = _errorMessageHelper.GetTranslatedErrorMessage(errorKey, false, args);
            // The toast lasts five seconds and is not awaited, so this helper returns
            // synchronously.
            _dialogService.Toast(message, new TimeSpan(0, 0, 0, 5));
            return ErrorResult.Handled;
        }
    }
}
