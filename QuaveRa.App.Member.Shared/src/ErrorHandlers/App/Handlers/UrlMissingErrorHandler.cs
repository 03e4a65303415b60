/*
 * Handles UrlMissingException. With a debugger attached, it breaks and shows the raw exception
 * type and message. Otherwise it shows the translated UrlMissingErrorMessage alert through the
 * base helper.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Login;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.App.Handlers
{
    public class UrlMissingErrorHandler : ErrorHandlerBase<UrlMissingException>
    {
        private readonly IPopupDialogService _popupDialogService;
        public override int Order => 500;
        public UrlMissingErrorHandler(IErrorMessageHelper errorMessageHelper,
                                                IPopupDialogService popupDialogService,
                                                IDialogService dialogService,
                                                ILogoutService logoutService)
            : base(errorMessageHelper, dialogService, popupDialogService, logoutService)
        {
            // The base keeps its popup service private, so this class holds its own reference to
            // the same instance for the debug branch.
            _popupDialogService = popupDialogService;
        }
        public override async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // The break happens before the popup is shown, so execution pauses first and the
                // dialog appears after resuming.
                System.Diagnostics.Debugger.Break();
                await _popupDialogService.ErrorAsync(ex.GetType().Name + Environment.NewLine + Environment.NewLine + ex.Message);
                return ErrorResult.Handled;
            }
            // A bare ApiErrorResponse with only MessageId set is enough for the translated alert;
            // no args are passed.
            return await DisplayTranslatedAlert(new ApiErrorResponse() { MessageId = "UrlMissingErrorMessage" });
        }
    }
}
