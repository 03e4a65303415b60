/*
 * Serves API data through two layers: a short-lived in-memory layer in GetMemoryCache over the
 * local cache manager in GetFromCacheConnectionSafe. Entries in the local cache are stored under
 * the Week profile, but each envelope carries its own refresh time taken from the caller's
 * profile. Each fetch goes through the token-refresh wrapper, clears the API's maintenance flag
 * and is wrapped in an envelope. A stale entry is returned at once while a background fetch
 * replaces it. Maintenance, connection and cancellation failures become a toast or nothing, and
 * the call yields whatever data it already had, or default(T).
 */
using Akavache;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Common.Tracking;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Helpers.ServerMaintenance;
using QuaveRa.App.Member.Shared.Providers.Dates;
using System;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Services.Tracking;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using CacheProfile = QuaveRa.App.Common.Contracts.Caching.CacheProfile;

namespace QuaveRa.App.Member.Shared.Cache.Old.Assistants
{
    public class OfflineCacheAssistant : IOfflineCacheAssistant
    {
        /// <summary>
        /// This is the profile handed to the local cache manager for storing entries; it is
        /// separate from the per-call profile, which only sets the envelope's refresh time.
        /// </summary>
        private const CacheProfile DefaultEnvelopeProfile = CacheProfile.Week;
        private const CacheProfile DefaultMemoryEnvelopeProfile = CacheProfile.OneMinute;

        private readonly ILocalCacheManager _localCacheManager;
        private readonly IDateProvider _dateProvider;
        private readonly ITrackingAppCenterService _trackingService;
        private readonly ITokenRefreshAssistant _tokenRefreshAssistant;
        private readonly IErrorMessageHelper _errorMessageHelper;
        private readonly IServerMaintenanceHelper _serverMaintenanceHelper;
        private readonly IPerformanceTracker _performanceTracker;
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;

        public OfflineCacheAssistant(ILocalCacheManager localCacheManager,
            IDateProvider dateProvider,
            ITrackingAppCenterService trackingService,
            IMemoryCacheAssistant memoryCacheAssistant,
            ITokenRefreshAssistant tokenRefreshAssistant,
            IErrorMessageHelper errorMessageHelper,
            IServerMaintenanceHelper serverMaintenanceHelper,
            IPerformanceTracker performanceTracker)
        {
            _localCacheManager = localCacheManager;
            _dateProvider = dateProvider;
            _trackingService = trackingService;
            _tokenRefreshAssistant = tokenRefreshAssistant;
            _errorMessageHelper = errorMessageHelper;
            _serverMaintenanceHelper = serverMaintenanceHelper;
            _performanceTracker = performanceTracker;
            _memoryCacheAssistant = memoryCacheAssistant;
        }

        /// <summary>
        /// On a memory hit whose refresh time has not passed, the boxed value is cast back to T.
        /// Otherwise the call falls through to the local-cache path and stores its result in
        /// memory, including a default(T) returned after a handled failure.
        /// </summary>
        public async Task<T> GetMemoryCache<T>(string apiName, string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, Func<ICacheEnvelope<T>, bool> forceImmediateRefresh = null)
        {
            var trackingId = _performanceTracker.RecordApiCallStart(cacheKey);

            var result = await _memoryCacheAssistant.GetAsync(cacheKey);

            if (result != null)
            {
                if (!result.RefreshHasExpired(_dateProvider))
                {
                    //we can use the cached in memory results
                    _trackingService.TrackDataLoading(cacheKey, trackingId);
                    _trackingService.TrackDataLoaded(cacheKey, "Memory", trackingId);
                    
                    _performanceTracker.RecordApiCallEnd(trackingId, ApiCallDataSource.InMemoryCache);

                    return (T) result.CacheObject;
                }
            }

            // The memory-level measurement is aborted because GetFromCacheConnectionSafe starts
            // and ends its own tracking entry for the same key.
            _performanceTracker.AbortApiCall(trackingId);

            var source = await GetFromCacheConnectionSafe(apiName, cacheKey, cacheProfile, fetchSource, forceImmediateRefresh);

            // Memory entries refresh one minute after now, whatever cacheProfile is; a call at
            // 10:00:30 is served from memory until 10:01:30.
            var refreshTime = _dateProvider.GetCurrentBusinessDateTime().AddMinutes(1);

            await _memoryCacheAssistant.PutAsync(cacheKey, new MemoryCacheEnvelope(source, refreshTime));

            return source;
        }

        public Task InvalidateMemoryCacheAsync(string cacheKey) => _memoryCacheAssistant.InvalidateAsync(cacheKey);

        /// <summary>
        /// The fetch callback runs only when the local cache has no entry, and it sets fromCache to
        /// false, so the finally block can report API rather than Cache.
        /// </summary>
        public async Task<T> GetFromCacheConnectionSafe<T>(string apiName, string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, Func<ICacheEnvelope<T>, bool> forceImmediateRefresh = null)
        {
            CacheEnvelope<T> data = null;
            var fromCache = true;

            var trackingId = _performanceTracker.RecordApiCallStart(cacheKey);

            try
            {
                _trackingService.TrackDataLoading(cacheKey, trackingId);

                data = await _localCacheManager.GetOrFetchObjectAsync(cacheKey, async () =>
                {
                    fromCache = false;

                    return await GetLatestDataWrappedInEnvelope(apiName, cacheProfile, fetchSource);
                }, DefaultEnvelopeProfile);

                // A null predicate means a refresh is never forced.
                forceImmediateRefresh = forceImmediateRefresh ?? (pulledResult => false);

                // A missing entry, or one the caller rejects, is fetched synchronously, and the
                // new envelope replaces the stored one.
                if (data == null || forceImmediateRefresh(data))
                {
                    fromCache = false;

                    data = await RefreshCacheWithDataAsync(apiName, cacheKey, cacheProfile, fetchSource, DefaultEnvelopeProfile);
                }
                else if (data.RefreshHasExpired(_dateProvider))
                {
                    // For a present but stale entry, the old value is stored again with a refresh
                    // time from the OneMinute profile, so reads during that span find it fresh
                    // instead of each starting another fetch. This re-store also runs the
                    // maintenance-simulation check.
                    await RefreshCacheWithDataAsync(apiName, cacheKey, CacheProfile.OneMinute, () => Task.FromResult(data.CacheObject), DefaultEnvelopeProfile);
                    // The fetch is not awaited and runs on the thread pool, so its exceptions
                    // never reach the catch blocks below; the stale value is returned meanwhile.
                    RefreshCacheWithDataFaF(apiName, cacheKey, cacheProfile, fetchSource, DefaultEnvelopeProfile).ConfigureAwait(false);
                }
            }
            catch (MaintenanceException)
            {
                // The flag is cleared again by GetLatestDataWrappedInEnvelope after the next
                // successful fetch for this API.
                _serverMaintenanceHelper.ApisInMaintenanceMode[apiName] = true;

                await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("ServerMaintenance");
            }
            catch (ConnectionUnavailableException)
            {
                await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("UnavailableConnection");
            }
            catch (TaskCanceledException)
            {
                //do nothing as this means the user left the page
            }
            finally
            {
                // fromCache stays true on the stale path, even though a background fetch was
                // started.
                var source = fromCache ? "Cache" : "API";
                
                _performanceTracker.RecordApiCallEnd(trackingId, fromCache ? ApiCallDataSource.LocalCache : ApiCallDataSource.Backend);
                _trackingService.TrackDataLoaded(cacheKey, source, trackingId);
            }

            // If a forced refresh throws a handled exception, data still holds the value read from
            // the local cache, so that value is returned; otherwise the result is default(T).
            return data != null
                ? data.CacheObject
                : default(T);
        }

        private Task<CacheEnvelope<T>> RefreshCacheWithDataFaF<T>(string apiName, string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, CacheProfile defaultEnvelopeProfile) =>
            Task.Run(async () => await RefreshCacheWithDataAsync(apiName, cacheKey, cacheProfile, fetchSource, defaultEnvelopeProfile));

        /// <summary>
        /// Fetches a fresh envelope and writes it through to the local cache under
        /// defaultEnvelopeProfile before returning it.
        /// </summary>
        private async Task<CacheEnvelope<T>> RefreshCacheWithDataAsync<T>(string apiName, string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, CacheProfile defaultEnvelopeProfile)
        {
            var data = await GetLatestDataWrappedInEnvelope(apiName, cacheProfile, fetchSource);

            await _localCacheManager.InsertObjectAsync(cacheKey, data, defaultEnvelopeProfile);

            return data;
        }

        private async Task<CacheEnvelope<T>> GetLatestDataWrappedInEnvelope<T>(string apiName, CacheProfile cacheProfile, Func<Task<T>> fetchSource)
        {
            // The check runs before the fetch, so simulated maintenance throws without calling the
            // API.
            ThrowExceptionIfSimulatingServerMaintenanceMode();

            // The profile's enum value is used as a minute count; a value of 60 would give a
            // refresh time one hour ahead. The time is read before the fetch, so a slow fetch
            // shortens the fresh period.
            var refreshTime = _dateProvider.GetCurrentBusinessDateTime().AddMinutes((int) cacheProfile);

            var source = await _tokenRefreshAssistant.AttemptWithTokenRefreshIfRequired(fetchSource);

            // This is reached only after a successful fetch, and it clears any maintenance flag
            // set earlier for this API.
            _serverMaintenanceHelper.ApisInMaintenanceMode[apiName] = false;

            return new CacheEnvelope<T>(source, refreshTime);
        }

        private void ThrowExceptionIfSimulatingServerMaintenanceMode()
        {
            if (_serverMaintenanceHelper.IsSimulatingMaintenanceMode)
            {
                throw new MaintenanceException(new ApiErrorResponse
                {
                    MessageId = "ServerMaintenance"
                });
            }
        }
    }
}
