/*
 * Wraps an Akavache IBlobCache in a Task-based API. Each method awaits the matching Rx observable,
 * so errors from the cache surface as exceptions on the returned Task. The one exception is
 * GetOrFetchObjectAsync, which swallows them. Methods that take a CacheProfile first turn it into
 * an absolute expiry through GetDateTimeOffsetFromProfile. Subclasses must assign BlobCache before
 * any call, since every member dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.Caching
{
    public abstract class BaseCacheManager : IBaseCacheManager
    {
        /// <summary>
        /// Null until a derived class assigns it; calls made before then throw
        /// NullReferenceException.
        /// </summary>
        protected IBlobCache BlobCache;

        #region Implementation of IBaseCacheManager
        #region Abstractions over Akavache
        public async Task<T> GetObjectAsync<T>(string key)
        {
            // Akavache signals a missing or expired key by an error, so the awaited call throws
            // rather than returning default.
            return await BlobCache.GetObject<T>(key);
        }

        public async Task<IEnumerable<T>> GetAllObjectsAsync<T>()
        {
            return await BlobCache.GetAllObjects<T>();
        }

        public async Task<Unit> InsertAllObjectsAsync<T>(IDictionary<string, T> keyValuePairs, CacheProfile cacheDuration)
        {
            var cacheUntilDateTimeOffset = GetDateTimeOffsetFromProfile(cacheDuration);

            return await BlobCache.InsertAllObjects(keyValuePairs, cacheUntilDateTimeOffset);
        }

        public async Task<Unit> InsertObjectAsync<T>(string key, T value, CacheProfile cacheDuration)
        {
            var cacheUntilDateTimeOffset = GetDateTimeOffsetFromProfile(cacheDuration);

            return await BlobCache.InsertObject(key, value, cacheUntilDateTimeOffset);
        }

        public async Task<Unit> InsertObjectsAsync<T>(IDictionary<string, T> keyValuePairs, CacheProfile cacheDuration)
        {
            var cacheUntilDateTimeOffset = GetDateTimeOffsetFromProfile(cacheDuration);

            return await BlobCache.InsertObjects(keyValuePairs, cacheUntilDateTimeOffset);
        }

        /// <summary>
        /// Removes only entries stored as objects of type T; other types and raw byte entries stay.
        /// </summary>
        public async Task<Unit> InvalidateAllObjectsAsync<T>()
        {
            return await BlobCache.InvalidateAllObjects<T>();
        }

        public async Task<Unit> InvalidateObjectAsync<T>(string key)
        {
            return await BlobCache.InvalidateObject<T>(key);
        }

        /// <summary>
        /// Stores raw bytes with no serialization; read them back with GetAsync, not
        /// GetObjectAsync.
        /// </summary>
        public async Task<Unit> InsertAsync(string key, byte[] data, CacheProfile cacheDuration)
        {
            var cacheUntilDateTimeOffset = GetDateTimeOffsetFromProfile(cacheDuration);

            return await BlobCache.Insert(key, data, cacheUntilDateTimeOffset);
        }

        public async Task<byte[]> GetAsync(string key)
        {
            return await BlobCache.Get(key);
        }

        public async Task<Unit> FlushAsync()
        {
            return await BlobCache.Flush();
        }

        public async Task<Unit> InvalidateAsync(string key)
        {
            return await BlobCache.Invalidate(key);
        }

        public async Task<Unit> InvalidateAllAsync()
        {
            return await BlobCache.InvalidateAll();
        }

        public async Task<Unit> VacuumAsync()
        {
            return await BlobCache.Vacuum();
        }
        #endregion
        #region Other
        /// <summary>
        /// Any failure is caught, whether from the cache read, from fetchFunc or from the insert.
        /// The method then returns default(T), which is null for reference types and zero for
        /// numbers. Callers therefore cannot tell a failure from a genuinely stored default value.
        /// </summary>
        public async Task<T> GetOrFetchObjectAsync<T>(string key, Func<Task<T>> fetchFunc, CacheProfile cacheDuration)
        {
            T objectToReturn;
            try
            {
                var cacheUntilDateTimeOffset = GetDateTimeOffsetFromProfile(cacheDuration);

                objectToReturn = await BlobCache.GetOrFetchObject(key, fetchFunc, cacheUntilDateTimeOffset);

                return objectToReturn;
            }
            catch (Exception)
            {
                objectToReturn = default;
            }

            return objectToReturn;
        }

        public async Task<T> GetAndFetchLatestAsync<T>(string key, Func<Task<T>> fetchFunc, Func<DateTimeOffset, bool> fetchPredicate = null, CacheProfile cacheDuration = CacheProfile.Infinite)
        {
            var cacheUntilDateTimeOffset = GetDateTimeOffsetFromProfile(cacheDuration);

            // The observable can emit the cached value and then the fetched one. Awaiting an
            // observable yields its last element, so this waits for the fetch (when one runs) and
            // returns the newest value.
            return await BlobCache.GetAndFetchLatest(key, fetchFunc, fetchPredicate, cacheUntilDateTimeOffset);
        }

        public async Task<T> GetOrCreateObjectAsync<T>(string key, Func<T> createFunc, CacheProfile cacheDuration = CacheProfile.Infinite)
        {
            var cacheUntilDateTimeOffset = GetDateTimeOffsetFromProfile(cacheDuration);

            return await BlobCache.GetOrCreateObject(key, createFunc, cacheUntilDateTimeOffset);
        }

        /// <summary>
        /// Infinite maps to DateTimeOffset.MaxValue. Any other profile's integer value is read as
        /// minutes from now in UTC, so a profile with value 30 expires 30 minutes after the insert.
        /// The result is never null despite the nullable type.
        /// </summary>
        private static DateTimeOffset? GetDateTimeOffsetFromProfile(CacheProfile cacheDuration)
        {
            return cacheDuration == CacheProfile.Infinite
                ? DateTimeOffset.MaxValue
                : DateTimeOffset.UtcNow.AddMinutes((int)cacheDuration);
        }
        #endregion
        #endregion
    }
}
