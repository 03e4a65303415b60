using System.Threading.Tasks;
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Enums;
using System.Reactive;
using System;

namespace QuaveRa.App.Common.Contracts.Caching
{
    public interface IBaseCacheManager
    {
        /// <summary>
        /// Returns a specific cached object by key name.
        /// </summary>
        Task<T> GetObjectAsync<T>(string key);

        /// <summary>
        /// Returns an IEnumerable wich contains all objects of a specic type.
        /// </summary>
        Task<IEnumerable<T>> GetAllObjectsAsync<T>();

        /// <summary>
        /// Inserts all objects into the cache.
        /// </summary>
        Task<Unit> InsertAllObjectsAsync<T>(IDictionary<string, T> keyValuePairs, CacheProfile cacheDuration);

        /// <summary>
        /// Inserts a specific object into the cache.
        /// </summary>
        Task<Unit> InsertObjectAsync<T>(string key, T value, CacheProfile cacheDuration);

        /// <summary>
        /// Inserts a dictionary of key-value pairs into the cache.
        /// </summary>
        Task<Unit> InsertObjectsAsync<T>(IDictionary<string, T> keyValuePairs, CacheProfile cacheDuration);

        /// <summary>
        /// Invalidates all objects of a specific type.
        /// </summary>
        Task<Unit> InvalidateAllObjectsAsync<T>();

        /// <summary>
        /// Invalidates a specific object.
        /// </summary>
        Task<Unit> InvalidateObjectAsync<T>(string key);

        /// <summary>
        /// Raw byte entries, kept apart from the typed object methods above.
        /// </summary>
        Task<Unit> InsertAsync(string key, byte[] data, CacheProfile cacheDuration);

        Task<byte[]> GetAsync(string key);

        /// <summary>
        /// Flush, Invalidate and Vacuum act on the store as a whole or by key.
        /// </summary>
        Task<Unit> FlushAsync();

        Task<Unit> InvalidateAsync(string key);

        Task<Unit> InvalidateAllAsync();

        /// <summary>
        /// Clears out expired entries from the store.
        /// </summary>
        Task<Unit> VacuumAsync();

        /// <summary>
        /// Attempts to return the object in the cache; if it does not already exist, create a new one using the function provided.
        /// </summary>
        /// <param name="key">The cache item to retrieve</param>
        /// <param name="fetchFunc">A function that will fetch object from the service</param>
        /// <param name="cacheDuration">The <see cref="CacheProfile"/> for the object to be stored under</param>
        /// <returns>The simple-typed object that's retrieved from the cache</returns>
        /// <typeparam name="T">The serializable simple type that should be returned to the caller</typeparam>
        Task<T> GetOrFetchObjectAsync<T>(string key, Func<Task<T>> fetchFunc, CacheProfile cacheDuration);

        /// <summary>
        /// Attempts to retrieve the object in the cache (if one exists); otherwise, grab it via the fetchFunc and store it into the cache with the provided cache duration.
        /// Then, at the end of this function, (optionally) check for a new version of the object via the fetchFunc and the provided fetchPredicate; if this is true,
        /// a new version of the function will be retrieved and stored in the cache, but returned from this function.
        /// </summary>
        /// <typeparam name="T">T The serializable simple type that should be returned to the caller</typeparam>
        /// <param name="key">The cache key to retrieve.</param>
        /// <param name="fetchFunc">The function that should be called to fetch a new version of <typeparamref name="T"/></param>
        /// <param name="fetchPredicate">A predicate for the cached DateTime that will determine whether to execute an additional 'fetchFunc'</param>
        /// <param name="cacheProfile">The cache profile that dictates the TTL for the object stored in the cache. Defaults to Infinite</param>
        /// <returns>The latest version of T, from cache or via the fetchFunc execution.</returns>
        Task<T> GetAndFetchLatestAsync<T>(string key, Func<Task<T>> fetchFunc, Func<DateTimeOffset, bool> fetchPredicate = null, CacheProfile cacheProfile = CacheProfile.Infinite);

        /// <summary>
        /// Syntactic sugar for getting a cache object, same as GetObjectAsync but if the cache doesn't already contain the value it'll add it using the factory method.
        /// </summary>
        /// <typeparam name="T">the type of object you're storing in the cache</typeparam>
        /// <param name="key">the key you want to get the cache value for</param>
        /// <param name="createFunc">the function to use to create the object</param>
        /// <param name="cacheDuration">How long to hold this value, optionally. defaults to Infinite</param>
        /// <returns>the cached object of that key after the creation attempt</returns>
        Task<T> GetOrCreateObjectAsync<T>(string key, Func<T> createFunc, CacheProfile cacheDuration = CacheProfile.Infinite);
    }
}
