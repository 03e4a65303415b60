/*
 * Stores the auth and refresh tokens under fixed names in the persistent cache, the auth token
 * with the Year profile and the refresh token with the Week profile. Reading the auth token is
 * serialised by a semaphore and turns any cache error into null. Reading the refresh token creates
 * a null entry with the Infinite profile when none exists. Clearing either token invalidates its
 * cache entry.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.Authentication
{
    public class AuthTokenStorageService : IAuthTokenStorageService
    {
        private readonly IPersistentCacheManager _cacheManager;
        /// <summary>
        /// Has one permit, so only one auth token read runs at a time.
        /// </summary>
        private readonly SemaphoreSlim _getAuthTokenLock = new SemaphoreSlim(1, 1);

        public AuthTokenStorageService(IPersistentCacheManager cacheManager)
        {
            _cacheManager = cacheManager;
        }

        public async Task<string> GetAuthTokenAsync()
        {
            await _getAuthTokenLock.WaitAsync();

            string token;
            try
            {
                token = await _cacheManager.GetObjectAsync<string>(WellKnownCacheNames.AuthenticationToken);
            }
            catch (Exception)
            {
                // A missing or unreadable entry is reported as null, which TokenValidationService
                // treats as no token.
                token = null;
            }

            // Every exception is caught above, so this release is always reached.
            _getAuthTokenLock.Release();
            return token;
        }

        public Task<global::System.Reactive.Unit> SetAuthTokenAsync(string authToken)
        {
            return _cacheManager.InsertObjectAsync(WellKnownCacheNames.AuthenticationToken, authToken, CacheProfile.Year);
        }

        public Task<global::System.Reactive.Unit> ClearAuthTokenAsync()
        {
            return _cacheManager.InvalidateAsync(WellKnownCacheNames.AuthenticationToken);
        }

        public Task<string> GetRefreshTokenAsync()
        {
            return _cacheManager.GetOrCreateObjectAsync<string>(WellKnownCacheNames.RefreshToken, () => null, CacheProfile.Infinite);
        }

        public Task<global::System.Reactive.Unit> SetRefreshTokenAsync(string refreshToken)
        {
            return _cacheManager.InsertObjectAsync(WellKnownCacheNames.RefreshToken, refreshToken, CacheProfile.Week);
        }

        public Task<global::System.Reactive.Unit> ClearRefreshTokenAsync()
        {
            return _cacheManager.InvalidateAsync(WellKnownCacheNames.RefreshToken);
        }
    }
}
