/*
 * Logs the user out when an API call fails with 401, which BaseApiResponseProcessor throws as the
 * framework's UnauthorizedAccessException. The handler returns LogoutRedirect and shows nothing.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers.Errors;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Login;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Handlers
{
    public class UnauthorizedAccessExceptionHandler : ErrorHandlerBase<UnauthorizedAccessException>
    {
        private readonly ILogoutService _logoutService;
        public UnauthorizedAccessExceptionHandler(IErrorMessageHelper errorMessageHelper,
                                                    IPopupDialogService popupDialogService,
                                                    IDialogService dialogService,
                                                    ILogoutService logoutService)
            : base(errorMessageHelper, popupDialogService, dialogService)
        {
            _logoutService = logoutService;
        }
        public override int Order => ErrorHandlerOrderProvider.UnauthorizedOrder;
        public override async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            if (ex != null)
            {
                // Any non-null exception passed in triggers a logout with false, the same call
                // ForbiddenExceptionHandler makes.
                await _logoutService.LogoutAsync(false);
                return ErrorResult.LogoutRedirect;
            }
            return ErrorResult.Unhandled;
        }
        public override Task<bool> CanHandleAsync(Exception ex)
        {
            // The base check is not called. This test covers the bare exception and the case where
            // it is the first inner exception of an AggregateException. Any
            // UnauthorizedAccessException matches, not only one thrown for a 401.
            return Task.FromResult(ex is UnauthorizedAccessException || (ex is AggregateException && ex.InnerException is UnauthorizedAccessException));
        }
    }
}
