/*
 * Turns a 403 ForbiddenException, whether bare or the inner exception of an AggregateException,
 * into a logout. It calls LogoutAsync(false) and returns LogoutRedirect instead of showing a
 * message.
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
using QuaveRa.App.Member.Shared.Services.Login;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Handlers
{
    public class ForbiddenExceptionHandler : ErrorHandlerBase<ForbiddenException>
    {
        private readonly ILogoutService _logoutService;
        public override int Order => ErrorHandlerOrderProvider.ForbiddenOrder;
        public ForbiddenExceptionHandler(IErrorMessageHelper errorMessageHelper,
                                                    IPopupDialogService popupDialogService,
                                                    ILogoutService logoutService,
                                                    IDialogService dialogService)
            : base(errorMessageHelper, popupDialogService, dialogService)
        {
            _logoutService = logoutService;
        }
        public override async Task<bool> CanHandleAsync(Exception ex)
        {
            // Only the AggregateException's InnerException, which is its first inner exception, is
            // tested, so a ForbiddenException at a later position or nested deeper is not matched.
            return await base.CanHandleAsync(ex) || (ex is AggregateException && ex.InnerException is ForbiddenException);
        }
        public override async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            // Any non-null exception triggers logout, including the AggregateException wrapper,
            // because the type is not inspected again here.
            if (ex != null)
            {
                await _logoutService.LogoutAsync(false);
                return ErrorResult.LogoutRedirect;
            }
            return ErrorResult.Unhandled;
        }
    }
}
