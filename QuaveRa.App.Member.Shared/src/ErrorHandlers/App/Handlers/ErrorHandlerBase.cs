/*
 * Generic base for exception handlers that accept exceptions of type T. Subclasses supply Order
 * and HandleExceptionAsync and call the protected helpers. Those helpers translate a message
 * through the error message helper, show it as a popup or a five-second toast, and return Handled.
 * Logout instead ends the session.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Login;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.App.Handlers
{
    public abstract class ErrorHandlerBase<T> : IErrorHandler where T : Exception
    {
        private readonly IErrorMessageHelper _errorMessageHelper;
        private readonly IDialogService _dialogService;
        private readonly IPopupDialogService _popupDialogService;
        private readonly ILogoutService _logoutService;
        public abstract int Order { get; }
        public abstract Task<ErrorResult> HandleExceptionAsync(Exception ex);
        protected ErrorHandlerBase(IErrorMessageHelper errorMessageHelper, IDialogService dialogService, IPopupDialogService popupDialogService, ILogoutService logoutService)
        {
            _errorMessageHelper = errorMessageHelper;
            _dialogService = dialogService;
            _popupDialogService = popupDialogService;
            _logoutService = logoutService;
        }
        /// <summary>
        /// Matches T and any subclass of T; null never matches, because an is test is false for
        /// null.
        /// </summary>
        public virtual async Task<bool> CanHandleAsync(Exception ex) => ex is T;
        /// <summary>
        /// The ApiErrorResponse overloads pass the error and args straight to the helper. The
        /// string-key helpers pass a key plus a boolean: true for the alert helpers and false for
        /// the toast.
        /// </summary>
        protected async Task<ErrorResult> DisplayTranslatedAlert(ApiErrorResponse error, params object[] args)
        {
            var message = _errorMessageHelper.GetTranslatedErrorMessage(error, args);
            await _popupDialogService.ErrorAsync(message);
            return ErrorResult.Handled;
        }
        protected async Task<ErrorResult> DisplayOopsCodeAlert(string oopsCode)
        {
            // The oops code is the only format argument for the OopsCodeErrorMessage key.
            var message = _errorMessageHelper.GetTranslatedErrorMessage("OopsCodeErrorMessage", true, oopsCode);
            await _popupDialogService.ErrorAsync(message);
            return ErrorResult.Handled;
        }
        protected ErrorResult DisplayTranslatedToast(ApiErrorResponse error, params object[] args)
        {
            var message = _errorMessageHelper.GetTranslatedErrorMessage(error, args);
            // Unlike the alert helpers, this helper is not async and returns Handled right after
            // calling Toast.
            _dialogService.Toast(message, TimeSpan.FromSeconds(5));
            return ErrorResult.Handled;
        }
        protected ErrorResult DisplayTranslatedToast(string errorKey, params object[] args)
        {
            var message = _errorMessageHelper.GetTranslatedErrorMessage(errorKey, false, args);
            _dialogService.Toast(message, TimeSpan.FromSeconds(5));
            return ErrorResult.Handled;
        }
        protected async Task<ErrorResult> DisplayDebugAlert(string exceptionType, string messageId, params object[] args)
        {
            // Shows the exception type and message id through the DebugApiErrorMessage key, then
            // calls Debugger.Break once the popup task completes.
            var message = _errorMessageHelper.GetTranslatedErrorMessage("DebugApiErrorMessage", true, exceptionType, messageId);
            await _popupDialogService.ErrorAsync(message);
            System.Diagnostics.Debugger.Break();
            return ErrorResult.Handled;
        }
        /// <summary>
        /// Passes false to LogoutAsync and reports LogoutRedirect instead of Handled, so the caller can
        /// tell that the session has ended.
        /// </summary>
        protected async Task<ErrorResult> Logout()
        {
            await _logoutService.LogoutAsync(false);
            return ErrorResult.LogoutRedirect;
        }
    }
}
