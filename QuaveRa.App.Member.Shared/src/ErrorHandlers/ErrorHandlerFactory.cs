/*
 * Runs an exception through the injected handlers in ascending Order and stops at the first one
 * that both accepts it and returns a result other than Unhandled. A handler that accepts but
 * returns Unhandled lets later handlers try. If any handler throws, the failure is wrapped with
 * the original exception and reported as not handled. Only for an ErrorHandlerException is it then
 * replaced by a generic translated popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.PopupDialog.Services;

namespace QuaveRa.App.Member.Shared.ErrorHandlers
{
    public class ErrorHandlerFactory : IErrorHandlerFactory
    {
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorHandler[] _errorHandlers;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly IPopupDialogService _popupDialogService;
        private readonly ITranslationService _translationService;


        public ErrorHandlerFactory(IErrorLoggingService errorLoggingService,
            IErrorHandler[] errorHandlers,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            IPopupDialogService popupDialogService,
            ITranslationService translationService)
        {
            _errorLoggingService = errorLoggingService;
            _errorHandlers = errorHandlers;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _popupDialogService = popupDialogService;
            _translationService = translationService;
        }

        public async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            // Stays Unhandled for a null exception, for a null or empty handler array, or when no
            // handler claims the exception.
            var result = ErrorResult.Unhandled;

            if (ex != null && _errorHandlers != null && _errorHandlers.Any())
            {
                try
                {
                    // OrderBy is stable, so handlers with equal Order run in their array order.
                    foreach (var handler in _errorHandlers.OrderBy(x => x.Order))
                    {
                        if (await handler.CanHandleAsync(ex))
                        {
                            result = await handler.HandleExceptionAsync(ex);
                            if (result != ErrorResult.Unhandled)
                                break;
                        }
                    }

                }
                catch (Exception loggingError)
                {
                    // Because result only changes when the loop breaks, a throw always leaves it
                    // Unhandled here unless the fallback below replaces it.
                    _errorLoggingService.ReportError(new LoggingException(loggingError, ex), new Dictionary<string, string> {
                        { _errorTagKeyProvider.Handled, _errorTagValueProvider.False }
                    });

                    if (loggingError is ErrorHandlerException)
                    {
                        result = await DisplayUnspecifiedErrorAlert();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fallback used only for ErrorHandlerException failures; it always reports Handled.
        /// </summary>
        private async Task<ErrorResult> DisplayUnspecifiedErrorAlert()
        {
            var message = _translationService.GetTranslation("UnspecifiedError", "ErrorHandlersText");
            await _popupDialogService.ErrorAsync(message);
            return ErrorResult.Handled;
        }
    }
}
