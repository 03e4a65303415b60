/*
 * Pairs a cached value with the DateTime after which it should be refreshed, and rejects
 * DateTime.MinValue. RefreshHasExpired compares that time with the provider's current business
 * time and counts equality as expired.
 */
using QuaveRa.App.Member.Shared.Providers.Dates;
using System;

namespace QuaveRa.App.Member.Shared.Cache.Old.Models
{
    public class CacheEnvelope<T> : ICacheEnvelope<T>
    {
        public DateTime RefreshAfter { get; }

        public T CacheObject { get; }

        public CacheEnvelope(T cacheObject, DateTime refreshAfter)
        {
            CacheObject = cacheObject;
            RefreshAfter = refreshAfter;

            if (RefreshAfter == DateTime.MinValue)
                throw new ArgumentException();
        }

        public bool RefreshHasExpired(IDateProvider dateProvider) => dateProvider.GetCurrentBusinessDateTime() >= RefreshAfter;
    }
}
