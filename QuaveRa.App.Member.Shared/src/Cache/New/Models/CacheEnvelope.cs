/*
 * Holds a cached value together with the zoned time it expires; both are set once by the
 * constructor and are read-only afterwards.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Cache.New.Models
{
    public class CacheEnvelope<T> : ICacheEnvelope<T>
    {
        public T CacheObject { get; }

        public ZonedDateTime ExpiresOn { get; }

        public CacheEnvelope(T cacheObject, ZonedDateTime expiresOn)
        {
            CacheObject = cacheObject;
            ExpiresOn = expiresOn;
        }
    }
}
