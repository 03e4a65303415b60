/*
 * Keeps an in-process dictionary of memory envelopes keyed by string, and every read and write is
 * serialized through one async semaphore. GetAsync returns null for an unknown key and PutAsync
 * overwrites an existing key. ExpireAsync rebuilds the dictionary, keeping only envelopes whose
 * refresh time is still ahead of the date provider's current time. The two InvalidateAsync
 * overloads clear everything or remove one key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.Providers.Dates;

namespace QuaveRa.App.Member.Shared.Cache.Old.Assistants
{
    public class MemoryCacheAssistant : IMemoryCacheAssistant
    {
        private readonly IDateProvider _dateProvider;

        /// <summary>
        /// A count of one makes this an async mutual-exclusion lock, guarding both lookups and the
        /// replacement of MemoryCache.
        /// </summary>
        private readonly SemaphoreSlim _memoryCacheLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// ExpireAsync and the clearing InvalidateAsync reassign this field instead of mutating it,
        /// so a reference held to the old dictionary goes stale.
        /// </summary>
        protected Dictionary<string, IMemoryCacheEnvelope> MemoryCache = new Dictionary<string, IMemoryCacheEnvelope>();

        public MemoryCacheAssistant(IDateProvider dateProvider) => _dateProvider = dateProvider;
        
        public async Task<IMemoryCacheEnvelope> GetAsync(string cacheKey)
        {
            await _memoryCacheLock.WaitAsync();

            try
            {
                return MemoryCache.TryGetValue(cacheKey, out var value) 
                    ? value 
                    : null;
            }
            finally 
            {
                _memoryCacheLock.Release();
            }
        }

        public Task PutAsync(string cacheKey, IMemoryCacheEnvelope envelope) =>
            PerformWithLockAsync(() =>
            {
                MemoryCache[cacheKey] = envelope;
            });

        public Task ExpireAsync() =>
            PerformWithLockAsync(() =>
            {
                MemoryCache = MemoryCache
                    .Where(m => !m.Value.RefreshHasExpired(_dateProvider))
                    .ToDictionary(x => x.Key, x => x.Value);
            });

        public Task InvalidateAsync() =>
            PerformWithLockAsync(() =>
            {
                MemoryCache = new Dictionary<string, IMemoryCacheEnvelope>();
            });

        public Task InvalidateAsync(string cacheKey) =>
            PerformWithLockAsync(() =>
            {
                MemoryCache.Remove(cacheKey);
            });

        /// <summary>
        /// Releasing in finally means an exception thrown by the action still frees the lock for
        /// later callers.
        /// </summary>
        private async Task PerformWithLockAsync(System.Action action)
        {
            await _memoryCacheLock.WaitAsync();
            try
            {
                action();
            }
            finally
            {
                _memoryCacheLock.Release();
            }
        }
    }
}
