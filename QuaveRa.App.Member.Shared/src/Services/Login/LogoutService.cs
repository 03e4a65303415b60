/*
 * Logs the user out under a single-entry lock, in a fixed order. It returns early if no auth token
 * is stored; otherwise it clears temporary search filters, calls the Braze logout when any Braze
 * switch is on, and optionally deletes the server-side member cache. It then clears tokens,
 * caches, cookies, training state, first-session settings and the session cache in parallel,
 * resets the tracked user and removes app shortcuts. Concurrent calls run one after another, and a
 * call that waits behind a completed logout finds the token gone and returns.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Providers.AppWideSettings;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Services.AppShortcuts;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.States;

namespace QuaveRa.App.Member.Shared.Services.Login
{
  public class LogoutService : ILogoutService
  {
    private readonly IAuthTokenStorageService _authTokenStorageService;
    private readonly ICachedMemberClient _memberClient;
    private readonly ITrainingStateManager _trainingStateManager;
    private readonly ILocalCacheManager _localCacheManager;
    private readonly ICookieRemovalService _cookieRemovalService;
    private readonly IErrorLoggingService _errorLoggingService;
    private readonly IErrorTagValueProvider _errorTagValueProvider;
    private readonly IActiveFilterService _activeFilterService;
    private readonly IFavoriteFilterService _favoriteFilterService;
    private readonly IAppShortcutService _appShortcutService;
    private readonly IRecentSavedFilterService _recentSavedFilterService;
    private readonly IGymSlotsFilterService _gymSlotsFilterService;
    private readonly IErrorTagKeyProvider _errorTagKeyProvider;
    private readonly IBrazeService _brazeService;
    private readonly IFeatureSwitchProvider _featureSwitchProvider;
    private readonly ISessionCache _sessionCache;
    private readonly IGlobalSettingsProvider _globalSettingsProvider;
    private readonly ITrackingAppCenterService _trackingAppCenterService;
    private readonly IMemoryCacheAssistant _memoryCacheAssistant;
    /// <summary>
    /// Initial and maximum count of 1, so only one LogoutAsync runs at a time; the finally block
    /// releases it even when a step throws.
    /// </summary>
    private readonly SemaphoreSlim _logOutLock = new SemaphoreSlim(1, 1);

    public LogoutService(IAuthTokenStorageService authTokenStorageService, ICachedMemberClient memberClient,
      ITrainingStateManager trainingStateManager,
      ILocalCacheManager localCacheManager, ICookieRemovalService cookieRemovalService,
      IErrorLoggingService errorLoggingService,
      IErrorTagKeyProvider errorTagKeyProvider, IErrorTagValueProvider errorTagValueProvider,
      IActiveFilterService activeFilterService, IAppShortcutService appShortcutService,
      IFavoriteFilterService favoriteFilterService, IRecentSavedFilterService recentSavedFilterService,
      IGymSlotsFilterService gymSlotsFilterService, IBrazeService brazeService,
      IFeatureSwitchProvider featureSwitchProvider, ISessionCache sessionCache, IMemoryCacheAssistant memoryCacheAssistant,

      IGlobalSettingsProvider globalSettingsProvider,
      ITrackingAppCenterService trackingAppCenterService)
    {
      _authTokenStorageService = authTokenStorageService;
      _memberClient = memberClient;
      _trainingStateManager = trainingStateManager;
      _localCacheManager = localCacheManager;
      _cookieRemovalService = cookieRemovalService;
      _errorLoggingService = errorLoggingService;
      _errorTagValueProvider = errorTagValueProvider;
      _activeFilterService = activeFilterService;
      _favoriteFilterService = favoriteFilterService;
      _recentSavedFilterService = recentSavedFilterService;
      _gymSlotsFilterService = gymSlotsFilterService;
      _errorTagKeyProvider = errorTagKeyProvider;
      _brazeService = brazeService;
      _featureSwitchProvider = featureSwitchProvider;
      _appShortcutService = appShortcutService;
      _sessionCache = sessionCache;
      _globalSettingsProvider = globalSettingsProvider;
      _trackingAppCenterService = trackingAppCenterService;
      _memoryCacheAssistant = memoryCacheAssistant;
    }

    /// <summary>
    /// Passing false for isAuthorizedToMakeApiRequests skips only the server call that deletes the
    /// member cache; every local clearing step still runs.
    /// </summary>
    public async Task LogoutAsync(bool isAuthorizedToMakeApiRequests = true)
    {
      await _logOutLock.WaitAsync();

      try
      {
        // Treats an empty or missing stored auth token as already logged out and skips every step,
        // including shortcut removal.
        if (await HasDeletedTokenAsync())
        {
          return;
        }

        // Runs before the tokens are cleared; its own errors are logged and swallowed, so they
        // cannot stop the logout.
        ClearTempSearchFilters();

        Task deletePushNotificationTokenTask = Task.CompletedTask;

        if (_featureSwitchProvider.Braze.IsAnySwitchEnabled)
        {
          _brazeService.Logout();
        }

        if (isAuthorizedToMakeApiRequests)
        {
          // FlushCacheAsync catches its own exceptions, so this WhenAll does not throw when the
          // server-side cache deletion fails.
          Task clearRemoteCacheTask = FlushCacheAsync();

          await Task.WhenAll(deletePushNotificationTokenTask, clearRemoteCacheTask);
        }

        // These clearing steps run concurrently. If any throws, the awaited WhenAll rethrows after
        // all finish, and the tracking reset and shortcut removal below are skipped.
        await Task.WhenAll(_memoryCacheAssistant.InvalidateAsync(), _authTokenStorageService.ClearAuthTokenAsync(), _authTokenStorageService.ClearRefreshTokenAsync(),
          _localCacheManager.InvalidateAllAsync(), _cookieRemovalService.RemoveAllAsync(),
          _trainingStateManager.ClearState(), _globalSettingsProvider.ClearFirstSession(),
          _sessionCache.ClearAsync());

        // Reached only when every clearing task above completed without throwing.
        _trackingAppCenterService.SetUser(null);

        await _appShortcutService.RemoveShortcutsAsync();
      }
      finally
      {
        _logOutLock.Release();
      }
    }

    /// <summary>
    /// Returns true when the stored auth token is null or empty, which LogoutAsync reads as nothing
    /// left to log out.
    /// </summary>
    private async Task<bool> HasDeletedTokenAsync()
    {
      string token = await _authTokenStorageService.GetAuthTokenAsync();
      return string.IsNullOrEmpty(token);
    }

    /// <summary>
    /// Asks the member client to delete its member cache and logs any exception as a handled
    /// flush-cache error, so logout continues when the request fails.
    /// </summary>
    private async Task FlushCacheAsync()
    {
      try
      {
        await _memberClient.DeleteMemberCacheAsync();
      }
      catch (Exception e)
      {
        _errorLoggingService.ReportError(e, new global::System.Collections.Generic.Dictionary<string, string>
        {
          {_errorTagKeyProvider.Type, _errorTagValueProvider.FlushCache},
          {_errorTagKeyProvider.Handled, _errorTagValueProvider.True}
        });
      }
    }

    /// <summary>
    /// Clears temporary filters in four filter services in order. One exception stops the remaining
    /// calls in the block, is logged as handled, and does not propagate.
    /// </summary>
    private void ClearTempSearchFilters()
    {
      try
      {
        _activeFilterService.ClearTempFilters();
        _favoriteFilterService.ClearTempFilters();
        _recentSavedFilterService.ClearTempFilters();
        _gymSlotsFilterService.ClearTempFilters();
      }
      catch (global::System.Exception e)
      {
        _errorLoggingService.ReportError(e, new global::System.Collections.Generic.Dictionary<string, string>
        {
          {_errorTagKeyProvider.Type, _errorTagValueProvider.ClearTempActivitySearchFilters},
          {_errorTagKeyProvider.Handled, _errorTagValueProvider.True}
        });
      }
    }
  }
}
