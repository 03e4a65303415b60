/*
 * Keeps envelopes in an in-process dictionary keyed by cache key, and a single-slot semaphore lets
 * only one async caller at a time read or change that dictionary. Reads return entries even after
 * they expire, leaving expiry checks to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Cache.New.Models;
using QuaveRa.App.Member.Shared.Providers.Dates;

namespace QuaveRa.App.Member.Shared.Cache.New.Managers
{
    public class MemoryCacheManager : IMemoryCacheManager
    {
        private readonly INodaDateProvider _nodaDateProvider;
        private readonly SemaphoreSlim _memoryCacheLock = new SemaphoreSlim(1,1);

        /// <summary>
        /// The invalidation methods swap in a new dictionary instead of clearing this one; every
        /// access, including the swap, happens under the lock.
        /// </summary>
        protected Dictionary<string, IMemoryCacheEnvelope> Cache = new Dictionary<string, IMemoryCacheEnvelope>();

        public MemoryCacheManager(INodaDateProvider nodaDateProvider)
        {
            _nodaDateProvider = nodaDateProvider;
        }

        public async Task<IMemoryCacheEnvelope> GetAsync(string cacheKey)
        {
            await _memoryCacheLock.WaitAsync();

            try
            {
                return Cache.TryGetValue(cacheKey, out var cacheObject) ? cacheObject : null;
            }
            finally
            {
                _memoryCacheLock.Release();
            }
        }

        public Task PutAsync(string cacheKey, IMemoryCacheEnvelope envelope)
        {
            return PerformWithLockAsync(() => Cache[cacheKey] = envelope);
        }

        public Task InvalidateAllExpiredDataAsync()
        {
            // Rebuilds the dictionary from only the entries HasExpired reports as still valid.
            return PerformWithLockAsync(() =>
                Cache = Cache.Where(m => !m.Value.HasExpired(_nodaDateProvider)).ToDictionary(x => x.Key, x => x.Value));
        }

        public Task InvalidateAsync()
        {
            return PerformWithLockAsync(() => Cache = new Dictionary<string, IMemoryCacheEnvelope>());
        }

        public Task InvalidateAsync(string cacheKey)
        {
            // Removing a key that is not present does nothing.
            return PerformWithLockAsync(() => Cache.Remove(cacheKey));
        }

        private async Task PerformWithLockAsync(Action action)
        {
            await _memoryCacheLock.WaitAsync();

            try
            {
                action.Invoke();
            }
            finally
            {
                _memoryCacheLock.Release();
            }
        }
    }
}
