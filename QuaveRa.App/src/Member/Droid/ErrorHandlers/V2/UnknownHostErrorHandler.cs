/*
 * Handles UnknownHostException, which Java networking raises when a host name can't be resolved.
 * It replies with a translated toast keyed "UnavailableConnection" rather than a dialog.
 */
using System.Threading.Tasks;
using Java.Net;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Handlers;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Login;

namespace QuaveRa.App.Member.Droid.ErrorHandlers.V2
{
    public class UnknownHostErrorHandler : ErrorHandlerBase<UnknownHostException>
    {
        public UnknownHostErrorHandler(IErrorMessageHelper errorMessageHelper, IDialogService dialogService,
                                    IPopupDialogService popupDialogService, ILogoutService logoutService) :
            base(errorMessageHelper, dialogService, popupDialogService, logoutService)
        { }
        
        /// <summary>
        /// Ordering value of 10 that this handler reports to the shared error-handling base.
        /// </summary>
        public override int Order => 10;

        public override Task<QuaveRa.App.Common.Services.ErrorResult> HandleExceptionAsync(System.Exception ex)
        {
            // Completes at once; the ErrorResult comes from the base's toast helper.
            return Task.FromResult(DisplayTranslatedToast("UnavailableConnection"));
        }
    }
}
