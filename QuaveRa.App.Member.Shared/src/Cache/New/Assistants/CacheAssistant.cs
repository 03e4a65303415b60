/*
 * Serves data through two cache layers in front of a fetch delegate: a memory cache checked first,
 * then a local cache of envelopes that carry a refresh time. On a local miss or a forced refresh,
 * the source is fetched and stored. On an expired entry, the stale data is returned while a
 * background refresh replaces it. Fetches made while ApiName is set also update the shared
 * maintenance-mode flags. Maintenance, connection and cancellation exceptions become toasts or are
 * ignored, leaving a default result.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Cache.New.Managers;
using QuaveRa.App.Member.Shared.Cache.New.Models;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Helpers.ServerMaintenance;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Common.Contracts.Caching;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Cache.New.Assistants
{
    public class CacheAssistant : ICacheAssistant
    {
        /// <summary>
        /// DefaultEnvelopeProfile is the profile the local cache manager gets for storing the
        /// envelope itself. The caller's cacheProfile only sets the envelope's refresh time.
        /// </summary>
        private const CacheProfile DefaultEnvelopeProfile = CacheProfile.Week;
        private const CacheProfile DefaultMemoryEnvelopeProfile = CacheProfile.OneMinute;

        private readonly IMemoryCacheManager _memoryCacheAssistant;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly ILocalCacheManager _localCacheManager;
        private readonly INodaDateProvider _nodaDateProvider;
        private readonly ITokenRefreshAssistant _tokenRefreshAssistant;
        private readonly IServerMaintenanceHelper _serverMaintenanceHelper;
        private readonly IErrorMessageHelper _errorMessageHelper;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;

        private readonly string _dataFromLocalCache = "LocalCache";
        private readonly string _dataFromMemoryCache = "MemoryCache";
        private readonly string _dataFromSource = "Source";

        /// <summary>
        /// ApiName is state set by callers; while it is empty, the maintenance check and flag
        /// update are skipped.
        /// </summary>
        private bool IsApiCall => !string.IsNullOrEmpty(ApiName);
        public string ApiName { get; set; }

        public CacheAssistant(IMemoryCacheManager memoryCacheAssistant, 
            ITrackingAppCenterService trackingAppCenterService, 
            ILocalCacheManager localCacheManager, 
            INodaDateProvider nodaDateProvider, 
            ITokenRefreshAssistant tokenRefreshAssistant, 
            IServerMaintenanceHelper serverMaintenanceHelper, 
            IErrorMessageHelper errorMessageHelper, 
            IFireAndForgetStatusHelper fireAndForgetStatusHelper)
        {
            _memoryCacheAssistant = memoryCacheAssistant;
            _trackingAppCenterService = trackingAppCenterService;
            _localCacheManager = localCacheManager;
            _nodaDateProvider = nodaDateProvider;
            _tokenRefreshAssistant = tokenRefreshAssistant;
            _serverMaintenanceHelper = serverMaintenanceHelper;
            _errorMessageHelper = errorMessageHelper;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
        }

        public async Task<T> GetFromLocalCache<T>(string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, bool forceImmediateRefresh = false)
        {
            CacheEnvelope<T> cacheEnvelope = null;
            // fromCache turns false only if the manager invokes the fetch lambda or a refresh is
            // forced. It decides which source label the tracking call in finally reports.
            var fromCache = true;

            var trackingId = _trackingAppCenterService.TrackDataLoading(cacheKey);

            try
            {
                cacheEnvelope = await _localCacheManager.GetOrFetchObjectAsync(cacheKey, async () =>
                {
                    fromCache = false;
                    return await GetDataFromSourceWrappedInEnvelope(cacheProfile, fetchSource);
                }, DefaultEnvelopeProfile);

                // A missing envelope or a forced refresh fetches the source before returning and
                // overwrites the stored entry.
                if (cacheEnvelope == null || forceImmediateRefresh)
                {
                    fromCache = false;
                    cacheEnvelope = await RefreshCacheWithDataAsync(cacheKey, cacheProfile, fetchSource, DefaultEnvelopeProfile);
                }
                else if (cacheEnvelope.HasExpired(_nodaDateProvider))
                {
                    // An expired envelope is stored again with a refresh time one minute ahead,
                    // and its stale object is returned now. The new fetch runs through the
                    // fire-and-forget helper and overwrites the entry when it completes.
                    var refreshTime = _nodaDateProvider.ZonedNow.PlusMinutes(1);
                    var updatedCacheEnvelope = new CacheEnvelope<T>(cacheEnvelope.CacheObject, refreshTime);
                    await _localCacheManager.InsertObjectAsync(cacheKey, updatedCacheEnvelope, DefaultEnvelopeProfile);

                    _fireAndForgetStatusHelper.Run(RefreshCacheWithDataInBackgroundAsync(cacheKey, cacheProfile, fetchSource));
                }
            }
            catch (Exception ex)
            {
                // HandleException rethrows unhandled types; for handled ones, finally still tracks
                // the load and the method returns default if no envelope was obtained.
                await HandleException(ex);
            }
            finally
            {
                var source = fromCache ? _dataFromLocalCache : _dataFromSource;
                _trackingAppCenterService.TrackDataLoaded(cacheKey, source, trackingId);
            }

            return cacheEnvelope != null ? cacheEnvelope.CacheObject : default;
        }

        public async Task<T> GetFromMemoryCache<T>(string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, bool forceImmediateRefresh = false)
        {
            var trackingId = _trackingAppCenterService.TrackDataLoading(cacheKey);

            var memoryCacheEnvelope = await _memoryCacheAssistant.GetAsync(cacheKey);

            if (memoryCacheEnvelope != null)
            {
                // An expired memory entry is not removed here; it is replaced below after the
                // local cache lookup.
                if (!memoryCacheEnvelope.HasExpired(_nodaDateProvider))
                {
                    _trackingAppCenterService.TrackDataLoaded(cacheKey, _dataFromMemoryCache, trackingId);
                    // The cast throws if an object of another type was stored under the same key.
                    return (T) memoryCacheEnvelope.CacheObject;
                }
            }

            var dataFromLocalCache = await GetFromLocalCache(cacheKey, cacheProfile, fetchSource, forceImmediateRefresh);

            // Whatever comes back, including a default after a handled exception, is kept in
            // memory with a one-minute refresh time, whatever cacheProfile is.
            var refreshTime = _nodaDateProvider.ZonedNow.PlusMinutes(1);
            await _memoryCacheAssistant.PutAsync(cacheKey, new MemoryCacheEnvelope(dataFromLocalCache, refreshTime));

            return dataFromLocalCache;
        }


        public Task InvalidateLocalCacheAsync(string cacheKey = null)
        {
            // A null key clears every entry; any other key, even an empty one, removes only that
            // key.
            if(cacheKey == null)
            {
                return _localCacheManager.InvalidateAllAsync();
            }

            return _localCacheManager.InvalidateAsync(cacheKey);
        }

        public Task InvalidateMemoryCacheAsync(string cacheKey = null)
        {
            if (cacheKey == null)
            {
                return _memoryCacheAssistant.InvalidateAsync();
            }

            return _memoryCacheAssistant.InvalidateAsync(cacheKey);
        }

        private async Task<CacheEnvelope<T>> RefreshCacheWithDataAsync<T>(string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, CacheProfile defaultEnvelopeProfile)
        {
            var cacheEnvelope = await GetDataFromSourceWrappedInEnvelope(cacheProfile, fetchSource);

            await _localCacheManager.InsertObjectAsync(cacheKey, cacheEnvelope, defaultEnvelopeProfile);
            return cacheEnvelope;
        }

        private async Task RefreshCacheWithDataInBackgroundAsync<T>(string cacheKey, 
            CacheProfile cacheProfile,
            Func<Task<T>> fetchSource)
        {
            try
            {
                // The background refresh uses the same exception handling, so handled types only
                // show a toast and other types escape into the fire-and-forget helper.
                await RefreshCacheWithDataAsync<T>(cacheKey, cacheProfile, fetchSource, DefaultEnvelopeProfile);
            }
            catch (Exception ex)
            {
                await HandleException(ex);
            }
        }
        
        private async Task<CacheEnvelope<T>> GetDataFromSourceWrappedInEnvelope<T>(CacheProfile cacheProfile, 
            Func<Task<T>> fetchSource)
        {
            // Simulated maintenance makes API fetches fail before the source is called;
            // HandleException then reports them as maintenance.
            if (IsApiCall)
            {
                if (_serverMaintenanceHelper.IsSimulatingMaintenanceMode)
                {
                    throw new MaintenanceException(new QuaveRa.Api.Contracts.V2.ApiErrorResponse
                    {
                        MessageId = "ServerMaintenance"
                    });
                }
            }

            // The profile's numeric value is taken as minutes, counted from before the fetch
            // starts.
            var refreshTime = _nodaDateProvider.ZonedNow.PlusMinutes((int) cacheProfile);


            var source = await _tokenRefreshAssistant.AttemptWithTokenRefreshIfRequired(fetchSource);

            if (IsApiCall)
            {
                // A successful fetch clears this API's maintenance flag; a MaintenanceException
                // sets it again in HandleException.
                _serverMaintenanceHelper.ApisInMaintenanceMode[ApiName] = false;
            }

            return new CacheEnvelope<T>(source, refreshTime);
        }
        

        private async Task HandleException(Exception ex)
        {
            switch (ex)
            {
                case MaintenanceException _:
                    _serverMaintenanceHelper.ApisInMaintenanceMode[ApiName] = true;
                    await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("ServerMaintenance");

                    break;
                case ConnectionUnavailableException _:
                    await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("UnavailableConnection");

                    break;
                // Cancellation is swallowed silently, with no toast.
                case System.Threading.Tasks.TaskCanceledException _:
                    break;
                default:
                    throw ex;
            }
        }
    }
}
