/*
 * Catch-all for ApiExceptionBase that shows an oops-code alert, using the code from the attached
 * ApiErrorResponse. It reports Order 500, the same value as ApiErrorHandler.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Services.Dialog;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Handlers
{
    public class DefaultApiErrorHandler : ErrorHandlerBase<ApiExceptionBase>
    {
        public override int Order => 500;
        public DefaultApiErrorHandler(IErrorMessageHelper errorMessageHelper,
            IDialogService dialogService,
            IPopupDialogService popupDialogService)
            : base(errorMessageHelper, popupDialogService, dialogService) { }
        public override Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            var error = (ApiExceptionBase)ex;
            // A null ex and a legacy exception with no Error both fall back to the code "Unknown";
            // LegacyOopsCode is not used here.
            return DisplayOopsCodeAlertAsync(error?.Error?.OopsCode ?? "Unknown");
        }
    }
}
