/*
 * Read-through cache helpers that take the API name on every call, returning data stored under
 * cacheKey or fetching it through fetchSource with a CacheProfile lifetime.
 */
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.Enums;
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Cache.Old.Assistants
{
    [Obsolete("Replaced by CacheAssistant.cs")]
    public interface IOfflineCacheAssistant
    {
        Task<T> GetFromCacheConnectionSafe<T>(
            string apiName,
            string cacheKey,
            CacheProfile cacheProfile,
            Func<Task<T>> fetchSource,
            Func<ICacheEnvelope<T>, bool> forceImmediateRefresh = null);

        Task<T> GetMemoryCache<T>(
            string apiName,
            string cacheKey,
            CacheProfile cacheProfile,
            Func<Task<T>> fetchSource,
            Func<ICacheEnvelope<T>, bool> forceImmediateRefresh = null);

        Task InvalidateMemoryCacheAsync(string cacheKey);
    }
}
