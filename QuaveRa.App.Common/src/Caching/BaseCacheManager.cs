/*
 * Wraps an Akavache IBlobCache in Task-returning methods, awaiting each observable the cache
 * returns. Derived classes must assign BlobCache before any call, because every method reads it.
 * Methods that write or fetch turn a CacheProfile into an absolute expiry through one shared
 * helper, so they all follow the same expiry rule.
 */
using Akavache;
using QuaveRa.App.Common.Contracts.Caching;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Caching
{
    public abstract class BaseCacheManager : IBaseCacheManager
    {
        /// <summary>
        /// Assigned by a subclass; while it is null, every method here throws a
        /// NullReferenceException on first use.
        /// </summary>
        protected IBlobCache BlobCache;

        public async Task<T> GetObjectAsync<T>(string key) => await BlobCache.GetObject<T>(key);

        public async Task<IEnumerable<T>> GetAllObjectsAsync<T>() => await BlobCache.GetAllObjects<T>();

        public async Task<Unit> InsertAllObjectsAsync<T>(IDictionary<string, T> keyValuePairs, CacheProfile cacheDuration)
        {
            return await BlobCache.InsertAllObjects(keyValuePairs, GetDateTimeOffsetFromProfile(cacheDuration));
        }

        public async Task<Unit> InsertObjectAsync<T>(string key, T value, CacheProfile cacheDuration)
        {
            return await BlobCache.InsertObject<T>(key, value, GetDateTimeOffsetFromProfile(cacheDuration));
        }

        public async Task<Unit> InsertObjectsAsync<T>(IDictionary<string, T> keyValuePairs, CacheProfile cacheDuration)
        {
            return await BlobCache.InsertObjects<T>(keyValuePairs, GetDateTimeOffsetFromProfile(cacheDuration));
        }

        public async Task<Unit> InvalidateAllObjectsAsync<T>() => await BlobCache.InvalidateAllObjects<T>();

        public async Task<Unit> InvalidateObjectAsync<T>(string key) => await BlobCache.InvalidateObject<T>(key);

        public async Task<Unit> InsertAsync(string key, byte[] data, CacheProfile cacheDuration)
            => await BlobCache.Insert(key, data, GetDateTimeOffsetFromProfile(cacheDuration));

        public async Task<byte[]> GetAsync(string key) => await BlobCache.Get(key);

        public async Task<Unit> FlushAsync() => await BlobCache.Flush();

        public async Task<Unit> InvalidateAsync(string key) => await BlobCache.Invalidate(key);

        public async Task<Unit> InvalidateAllAsync() => await BlobCache.InvalidateAll();

        public async Task<Unit> VacuumAsync() => await BlobCache.Vacuum();

        /// <summary>
        /// fetchFunc runs only when the key is missing or expired, and its result is stored with
        /// the expiry derived from cacheDuration.
        /// </summary>
        public async Task<T> GetOrFetchObjectAsync<T>(string key, Func<Task<T>> fetchFunc, CacheProfile cacheDuration)
        {
            try
            {
                return await BlobCache.GetOrFetchObject(key, fetchFunc, GetDateTimeOffsetFromProfile(cacheDuration));
            }
            catch (Exception)
            {
                // Any failure, in the fetch or in the cache, is passed on to the caller, so it
                // cannot be mistaken for a stored default.
                throw;
            }
        }

        /// <summary>
        /// The observable can emit twice, first the cached value and then the fetched one; awaiting
        /// it yields the last value, so the caller gets the fresh result when a fetch happens.
        /// </summary>
        public async Task<T> GetAndFetchLatestAsync<T>(string key, Func<Task<T>> fetchFunc,
            Func<DateTimeOffset, bool> fetchPredicate = null,
            CacheProfile cacheDuration = CacheProfile.Forever)
        {
            return await BlobCache.GetAndFetchLatest(key, fetchFunc, fetchPredicate, GetDateTimeOffsetFromProfile(cacheDuration));
        }

        /// <summary>
        /// Like the fetch variant, but createFunc is synchronous and runs only on a cache miss.
        /// </summary>
        public async Task<T> GetOrCreateObjectAsync<T>(string key, Func<T> createFunc, CacheProfile cacheDuration = CacheProfile.Forever)
        {
            return await BlobCache.GetOrCreateObject(key, createFunc, GetDateTimeOffsetFromProfile(cacheDuration));
        }

        /// <summary>
        /// Forever maps to DateTimeOffset.MaxValue; any other profile's numeric value counts as
        /// minutes from now, so a member whose value is 60 expires one hour after the call.
        /// </summary>
        private static DateTimeOffset? GetDateTimeOffsetFromProfile(CacheProfile cacheDuration)
        {
            if (cacheDuration == CacheProfile.Forever)
            {
                return DateTimeOffset.MaxValue;
            }

            // UtcNow makes the expiry independent of the device's local time zone.
            return DateTimeOffset.UtcNow.AddMinutes((int)cacheDuration);
        }
    }
}
