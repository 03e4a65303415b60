/*
 * Gives derived API clients shared cache plumbing. Each subclass names its API through ApiName,
 * builds keys with GetCacheKey and reads through the offline cache assistant. It hands the
 * assistant a delegate that awaits the raw fetch and converts the result with AutoMapper.
 * GetMappedDataFromCache and GetMappedDataFromMemoryCache differ only in which assistant method
 * receives that delegate.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public abstract class BaseCachedClient
    {
        private readonly IMapper _mapper;
        protected readonly IOfflineCacheAssistant OfflineCacheAssistant;

        protected BaseCachedClient(IOfflineCacheAssistant offlineCacheAssistant, IMapper mapper)
        {
            OfflineCacheAssistant = offlineCacheAssistant;
            _mapper = mapper;
        }

        protected abstract string ApiName { get; }


        /// <summary>
        /// Joins the parameters with hyphens after the method name, so
        /// ("GetWorkoutsByBodyPartAsync", "42") gives "GetWorkoutsByBodyPartAsync-42". With no
        /// parameters the key ends in a bare hyphen, and null entries become empty text, so two
        /// nulls give "Name--".
        /// </summary>
        protected string GetCacheKey(string methodName, params string[] parameters)
        {
            string parametersKey = string.Join("-", parameters);
            return $"{methodName}-{parametersKey}";
        }

        protected Task<TDestination> GetMappedDataFromCache<TSource, TDestination>(string cacheKey, CacheProfile cacheProfile, Func<Task<TSource>> fetchSource, Func<ICacheEnvelope<TDestination>, bool> forceImmediateRefresh = null)
        {
            return OfflineCacheAssistant.GetFromCacheConnectionSafe(ApiName, cacheKey, cacheProfile, async () =>
            {
                var sourceData = await fetchSource();
                return _mapper.Map<TDestination>(sourceData);
            }, forceImmediateRefresh);
        }

        protected Task<TDestination> GetMappedDataFromMemoryCache<TSource, TDestination>(string cacheKey, CacheProfile cacheProfile, Func<Task<TSource>> fetchSource, Func<ICacheEnvelope<TDestination>, bool> forceImmediateRefresh = null)
        {
            return OfflineCacheAssistant.GetMemoryCache(ApiName, cacheKey, cacheProfile, async () =>
            {
                var sourceData = await fetchSource();
                return _mapper.Map<TDestination>(sourceData);
            }, forceImmediateRefresh);
        }

        protected TDestination MapData<TSource, TDestination>(TSource source)
        {
            return _mapper.Map<TDestination>(source);
        }
    }
}
