/*
 * Handles 404 errors by showing a message and reporting the exception to the error logging
 * service, tagged as handled. A legacy exception gets its own message, split into paragraphs, plus
 * the legacy oops code in a popup. A structured exception goes to the oops-code alert with the
 * code from its ApiErrorResponse. Both paths report with the same single-entry tag dictionary.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers.Errors;
using QuaveRa.App.Member.Shared.Services.Dialog;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Handlers
{
    public class NotFoundExceptionHandler : ErrorHandlerBase<NotFoundException>
    {
        private readonly IErrorLoggingService _errorLoggingService;
        /// <summary>
        /// The key and value providers supply the tag name and value, so both reporting calls build
        /// the same one-entry dictionary.
        /// </summary>
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        public override int Order => ErrorHandlerOrderProvider.NotFoundOrder;
        public NotFoundExceptionHandler(IErrorLoggingService errorLoggingService,
                                        IErrorTagKeyProvider errorTagKeyProvider,
                                        IErrorTagValueProvider errorTagValueProvider,
                                        IErrorMessageHelper errorMessageHelper,
                                        IPopupDialogService popupDialogService,
                                        IDialogService dialogService)
            : base(errorMessageHelper, popupDialogService, dialogService)
        {
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
        }
        public override async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            if (ex != null)
            {
                var error = (NotFoundException)ex;
                if (error.IsLegacyException)
                {
                    var twoNewLines = Environment.NewLine + Environment.NewLine;
                    // Same formatting as ApiErrorHandler: every ". " becomes "." plus a blank
                    // line, so each sentence sits in its own paragraph.
                    var message = ex.Message.Replace(". ", "." + twoNewLines);
                    await _popupDialogService.ErrorAsync(message + twoNewLines + "OopsCode: " + error.LegacyOopsCode);
                    // Reporting happens only after the popup is awaited, so a popup that throws
                    // skips the report.
                    _errorLoggingService.ReportError(ex, new Dictionary<string, string>() { { _errorTagKeyProvider.Handled, _errorTagValueProvider.True } });
                    return ErrorResult.Handled;
                }
                // Here the report comes before the alert, the reverse of the order in the legacy
                // branch.
                _errorLoggingService.ReportError(ex, new Dictionary<string, string>() { { _errorTagKeyProvider.Handled, _errorTagValueProvider.True } });
                return await DisplayOopsCodeAlertAsync(error.Error.OopsCode);
            }
            return ErrorResult.Unhandled;
        }
    }
}
