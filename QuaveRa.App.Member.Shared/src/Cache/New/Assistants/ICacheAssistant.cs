/*
 * Read-through cache with a local tier and a memory tier: each getter looks up cacheKey and calls
 * fetchSource when needed, with CacheProfile setting the lifetime and forceRefresh asking for
 * fresh data.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Cache.New.Assistants
{
    public interface ICacheAssistant
    {
        string ApiName { get; set; }
        Task<T> GetFromLocalCache<T>(string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, bool forceRefresh = false);
        Task<T> GetFromMemoryCache<T>(string cacheKey, CacheProfile cacheProfile, Func<Task<T>> fetchSource, bool forceRefresh = false);
        Task InvalidateLocalCacheAsync(string cacheKey = null);
        Task InvalidateMemoryCacheAsync(string cacheKey = null);
    }
}
