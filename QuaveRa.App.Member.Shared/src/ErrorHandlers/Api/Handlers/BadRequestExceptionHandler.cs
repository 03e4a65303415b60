/*
 * Handles 400 errors in one of two ways, depending on whether the exception is legacy. A legacy
 * exception has its raw message shown in an error popup. Otherwise a translated alert is built
 * from the attached ApiErrorResponse.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers.Errors;
using QuaveRa.App.Member.Shared.Services.Dialog;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Handlers
{
    public class BadRequestExceptionHandler : ErrorHandlerBase<BadRequestException>
    {
        public BadRequestExceptionHandler(IErrorMessageHelper errorMessageHelper,
                                                    IPopupDialogService popupDialogService,
                                                    IDialogService dialogService)
            : base(errorMessageHelper, popupDialogService, dialogService) { }
        public override int Order => ErrorHandlerOrderProvider.BadRequestOrder;
        public override async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            // A null exception yields Unhandled without showing anything.
            if (ex != null)
            {
                // The cast expects a BadRequestException; any other exception type throws
                // InvalidCastException here.
                var error = (BadRequestException)ex;
                // A legacy error has no ApiErrorResponse to translate, so only its message text is
                // shown.
                if (error.IsLegacyException)
                {
                    await _popupDialogService.ErrorAsync(ex.Message);
                    return ErrorResult.Handled;
                }
                await DisplayTranslatedAlertAsync(error);
                return ErrorResult.Handled;
            }
            return ErrorResult.Unhandled;
        }
    }
}
