/*
 * Gets and puts in-memory cache envelopes by key; invalidation can target expired entries,
 * everything, or a single key.
 */
using QuaveRa.App.Member.Shared.Cache.New.Models;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Cache.New.Managers
{
    public interface IMemoryCacheManager
    {
        Task<IMemoryCacheEnvelope> GetAsync(string cacheKey);
        Task PutAsync(string cacheKey, IMemoryCacheEnvelope source);
        Task InvalidateAllExpiredDataAsync();
        Task InvalidateAsync();
        Task InvalidateAsync(string cacheKey);
    }
}
