/*
 * Opens a launch target's URI in the external browser and reports success as a bool. Any exception
 * from the browser launch is logged as handled instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Common.Contracts.Config;

namespace QuaveRa.App.Member.Shared.Services.Launch
{
  public class WebLaunchService : IWebLaunchService, ILaunchService
  {
    private readonly IExternalBrowserLaunchService _externalBrowserLaunchService;
    private readonly IErrorLoggingService _errorLoggingService;
    private readonly IErrorTagKeyProvider _errorTagKeyProvider;
    private readonly IErrorTagValueProvider _errorTagValueProvider;

    public WebLaunchService(IExternalBrowserLaunchService externalBrowserLaunchService,
      IErrorLoggingService errorLoggingService, IErrorTagKeyProvider errorTagKeyProvider,
      IErrorTagValueProvider errorTagValueProvider)
    {
      _externalBrowserLaunchService = externalBrowserLaunchService;
      _errorLoggingService = errorLoggingService;
      _errorTagKeyProvider = errorTagKeyProvider;
      _errorTagValueProvider = errorTagValueProvider;
    }

    /// <summary>
    /// Always true, so ThirdPartyLauncherService always goes on to LaunchAsync for targets served
    /// by this class.
    /// </summary>
    public bool IsInstalled(ThirdPartyLaunchConfig config) => true;

    public async Task<bool> LaunchAsync(ThirdPartyLaunchConfig config)
    {
      // Set true only after OpenUriAsync completes, so any exception leaves the result false.
      bool launchSucceeded = false;

      try
      {
        await _externalBrowserLaunchService.OpenUriAsync(config.TargetUri);
        launchSucceeded = true;
      }
      catch (Exception e)
      {
        // The exception is tagged as handled and swallowed; callers learn of the failure only from
        // the false result.
        _errorLoggingService.ReportError(e, new Dictionary<string, string>
        {
          {_errorTagKeyProvider.Handled, _errorTagValueProvider.True}
        });
      }

      return launchSucceeded;
    }
  }
}
