using Akavache;
using ConfigCat.Client;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    /// <summary>
    /// Stores ConfigCat's cached config in Akavache and tracks one entry key at a time.
    /// </summary>
    public class AkavacheConfigCatCache : IFeatureSwitchCache, IConfigCatCache
    {
        private readonly IBlobCache _blobCache;
        private string CurrentCacheKey { get; set; }

        public AkavacheConfigCatCache(IBlobCache blobCache)
        {
            _blobCache = blobCache;
        }

        /// <summary>
        /// Blocks the caller until the asynchronous write completes.
        /// </summary>
        public void Set(string key, string value)
        {
            // Akavache has no sequential API, so have to await the asynchronous method.
            SetAsync(key, value).GetAwaiter().GetResult();
        }

        public async Task SetAsync(string key, string value, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            // A blank key or value is ignored, so an empty payload never overwrites stored data.
            if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
            {
                // Switching to a different key drops the previous key's entry first, so at most
                // one tracked entry remains.
                InvalidateCacheIfNewKey(key);
                await _blobCache.InsertObject(key, value);
            }
        }

        private void InvalidateCacheIfNewKey(string key)
        {
            // The first write has no current key, so nothing is invalidated.
            if (!string.IsNullOrWhiteSpace(CurrentCacheKey) && CurrentCacheKey != key)
            {
                InvalidateCache();
            }

            CurrentCacheKey = key;
        }

        public string Get(string key)
        {
            // Akavache has no sequential API, so have to await the asynchronous method.
            return GetAsync(key).GetAwaiter().GetResult();
        }

        public async Task<string> GetAsync(string key, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (string.IsNullOrWhiteSpace(key))
            {
                // A blank key or a missing entry both yield an empty string rather than null or an
                // exception.
                return string.Empty;
            }

            try
            {
                // Akavache's asynchronous API return Rx observable objects rather than using the traditional await keyword,
                // so we asynchronously wait using Rx's await keyword to unpack the result of the call.
                return await _blobCache.GetObject<string>(key);
            }
            catch (KeyNotFoundException)
            {
                return string.Empty;
            }
        }

        public void InvalidateCache()
        {
            _blobCache.Invalidate(CurrentCacheKey);
        }
    }
}
