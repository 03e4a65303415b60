/*
 * Shows toasts for offline conditions, either server maintenance or a lost connection. A legacy
 * exception picks a fixed message key and goes through ShowToastErrorMessageFromKeyAsync. A
 * structured exception uses DisplayTranslatedToast.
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
    public class OfflineExceptionHandler : ErrorHandlerBase<OfflineException>
    {
        public OfflineExceptionHandler(IErrorMessageHelper errorMessageHelper,
                                       IPopupDialogService popupDialogService,
                                       IDialogService dialogService)
            : base(errorMessageHelper, popupDialogService, dialogService) { }
        public override int Order => ErrorHandlerOrderProvider.OfflineOrder;
        /// <summary>
        /// The override tests the type directly, so both OfflineException subclasses match.
        /// </summary>
        public override Task<bool> CanHandleAsync(Exception ex) => Task.FromResult(ex is OfflineException);
        public override async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            if (ex != null)
            {
                var error = (OfflineException)ex;
                if (error.IsLegacyException)
                {
                    // MaintenanceException selects "ServerMaintenance"; OfflineException itself
                    // and ConnectionUnavailableException select "UnavailableConnection".
                    var messageKey = ex is MaintenanceException ? "ServerMaintenance" : "UnavailableConnection";
                    await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync(messageKey);
                    return await Task.FromResult(ErrorResult.Handled);
                }
                // A structured maintenance error supplies the MessageId of its ApiErrorResponse;
                // when thrown by BaseApiResponseProcessor, that error is
                // WellKnownExceptionErrors.ServerMaintenance.
                if (ex is MaintenanceException maintenance)
                {
                    return DisplayTranslatedToast(maintenance.Error.MessageId);
                }
                // Every other structured offline error uses this fixed key and ignores its own
                // MessageId.
                return DisplayTranslatedToast("UnavailableConnection");
            }
            return await Task.FromResult(ErrorResult.Unhandled);
        }
    }
}
