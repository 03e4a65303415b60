/*
 * Handles any non-null exception as the catch-all step of the error pipeline. When any API is in
 * maintenance mode, or internet access is unavailable, it shows a toast and returns Handled
 * without logging anything. Otherwise it derives an error group code and then an error code, shows
 * the code in a popup, and reports the exception tagged with both codes.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Helpers.ServerMaintenance;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers.Errors;
using QuaveRa.App.Member.Shared.Services.ErrorLogging;

namespace QuaveRa.App.Member.Shared.ErrorHandlers.Common
{
    [ResourceClass(Category = "DefaultErrorHandlerText")]
    public class DefaultErrorHandler : IErrorHandler
    {
        private readonly IPopupDialogService _popupDialogService;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IExceptionCodeService _exceptionCodeService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly IServerMaintenanceHelper _serverMaintenanceHelper;
        private readonly IConnectionService _connectionService;
        private readonly IErrorMessageHelper _errorMessageHelper;

        /// <summary>
        /// Set only by the ResolveProperties call in the constructor; it is a format string whose
        /// {0} receives the generated error code.
        /// </summary>
        [ResourceString]
        private readonly string _unexpectedErrorMessageFormat;

        [ResourceString]
        private readonly string _serverMaintenance;

        [ResourceString]
        private readonly string _unavailableConnection;

        public DefaultErrorHandler(
            IPopupDialogService popupDialogService,
            IErrorLoggingService errorLoggingService,
            ITranslationService translationService,
            IExceptionCodeService exceptionCodeService,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            IServerMaintenanceHelper serverMaintenanceHelper,
            IConnectionService connectionService,
            IErrorMessageHelper errorMessageHelper)
        {
            _popupDialogService = popupDialogService;
            _errorLoggingService = errorLoggingService;
            _exceptionCodeService = exceptionCodeService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _serverMaintenanceHelper = serverMaintenanceHelper;
            _connectionService = connectionService;
            _errorMessageHelper = errorMessageHelper;

            // Fills the [ResourceString] fields of this instance; nothing else in the class
            // assigns them, so without this call they stay null.
            translationService.ResolveProperties(this);
        }

        public int Order => ErrorHandlerOrderProvider.DefaultOrder;

        public Task<bool> CanHandleAsync(Exception ex)
        {
            // Every non-null exception is accepted, so handlers with a lower Order get the first
            // chance to claim theirs.
            return Task.FromResult(ex != null);
        }

        public async Task<ErrorResult> HandleExceptionAsync(Exception ex)
        {
            // Override default error message for server maintenance mode
            if (_serverMaintenanceHelper.IsAnyApiInMaintenanceMode)
            {
                await _errorMessageHelper.ShowToastErrorMessageAsync(_serverMaintenance);
                return ErrorResult.Handled;
            }

            // Maintenance is checked first, so when both conditions apply only the maintenance
            // toast appears.
            if (!_connectionService.InternetAccessAvailable())
            {
                await _errorMessageHelper.ShowToastErrorMessageAsync(_unavailableConnection);
                return ErrorResult.Handled;
            }

            // The flag tells the code service whether this is an ApiExceptionBase; the group code
            // it returns then seeds GenerateErrorCode.
            var oopsGroupCode = _exceptionCodeService.GenerateErrorGroupCode(ex, ex is ErrorHandlers.Api.Exceptions.ApiExceptionBase);
            var oopsCode = _exceptionCodeService.GenerateErrorCode(oopsGroupCode);

            var message = string.Format(_unexpectedErrorMessageFormat, oopsCode);
            await _popupDialogService.ErrorAsync(message);

            // Reported only after the popup call completes; the report carries the same codes the
            // user saw, so the two can be matched.
            _errorLoggingService.ReportError(ex, new System.Collections.Generic.Dictionary<string, string>
            {
                { _errorTagKeyProvider.Handled, _errorTagValueProvider.False },
                { _errorTagKeyProvider.OopsGroupCode, oopsGroupCode },
                { _errorTagKeyProvider.OopsCode, oopsCode }
            });

            return ErrorResult.Handled;
        }
    }
}
