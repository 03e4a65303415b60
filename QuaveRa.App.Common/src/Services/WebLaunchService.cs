/*
 * Third-party launch implementation that opens a configured URI in the external browser. It
 * reports itself as installed unconditionally. LaunchAsync logs any exception from the browser
 * launch as handled and turns it into a false result.
 */
using System;
using QuaveRa.App.Common.Contracts.Config;
using QuaveRa.App.Common.Contracts.Services;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Providers;
using System.Collections.Generic;

namespace QuaveRa.App.Common.Services
{
    public class WebLaunchService : IWebLaunchService
    {
        private readonly IExternalBrowserLaunchService _externalBrowserLaunchService;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;

        public WebLaunchService(IExternalBrowserLaunchService externalBrowserLaunchService,
                                IErrorLoggingService errorLoggingService,
                                IErrorTagKeyProvider errorTagKeyProvider,
                                IErrorTagValueProvider errorTagValueProvider)
        {
            _externalBrowserLaunchService = externalBrowserLaunchService;
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
        }

        /// <summary>
        /// Returns true without looking at config, so a caller that checks IsInstalled first, as
        /// ThirdPartyLauncherService does, always goes on to LaunchAsync.
        /// </summary>
        public bool IsInstalled(ThirdPartyLaunchConfig config)
        {
            return true;
        }

        public async Task<bool> LaunchAsync(ThirdPartyLaunchConfig config)
        {
            // Stays false unless OpenUriAsync completes without throwing, because the flag is set
            // only after the await returns.
            var launchSucceeded = false;

            try
            {
                await _externalBrowserLaunchService.OpenUriAsync(config.TargetUri);
                launchSucceeded = true;
            }
            catch (Exception e)
            {
                // Tagged Handled=True because the failure is absorbed here and surfaced to the
                // caller as false, not rethrown. A null config lands here too, since TargetUri is
                // read inside the try.
                _errorLoggingService.ReportError(e, new Dictionary<string, string>
                {
                    { _errorTagKeyProvider.Handled, _errorTagValueProvider.True }
                });
            }

            return launchSucceeded;
        }
    }
}
