using QuaveRa.App.Common.Contracts.Caching;
using QuaveRa.App.Member.Contracts.Cache;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Assistants
{
    /// <summary>
    /// Reads go through a cache keyed by cacheKey under a CacheProfile and fall back to fetchSource
    /// when needed. The optional forceImmediateRefresh predicate gets the stored envelope and can
    /// request a refetch even before expiry. RefreshCacheWithDataAsync replaces the stored data and
    /// resets the expiry. Callers must use the same key and profile pair for both methods so that
    /// they act on the same entry.
    /// </summary>
    public interface IOfflineCacheAssistant
    {
        /// <summary>
        /// Returns the data for a given cache key, validating if the store has expired or not.
        /// </summary>
        /// <typeparam name="T">the cached data type.</typeparam>
        /// <param name="cacheKey">the object cache key.</param>
        /// <param name="cacheProfile">the cache profile to use.</param>
        /// <param name="fetchSource">the source function to get the data from if required.</param>
        /// <param name="forceImmediateRefresh">the function that can be called in this object to allow the cache to be refreshed immediately by design.</param>
        /// <returns>the data from the cache or the network.</returns>
        Task<T> GetFromCacheConnectionSafe<T>(string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, Func<ICacheEnvelope<T>, bool> forceImmediateRefresh = null);

        /// <summary>
        /// Resets the cache object with new data. This has the effect of clearing out the expiry date and updating it with new content.
        /// </summary>
        /// <typeparam name="T">the cached data type.</typeparam>
        /// <param name="cacheKey">the object cache key.</param>
        /// <param name="cacheProfile">the cache profile to use.</param>
        /// <param name="fetchSource">the source function to get the data from if required.</param>
        /// <returns>no data.</returns>
        Task RefreshCacheWithDataAsync<T>(string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource);
    }
}
