/*
 * A cached value paired with the ZonedDateTime at which it expires.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Cache.New.Models
{
    public interface ICacheEnvelope<T>
    {
        T CacheObject { get; }
        ZonedDateTime ExpiresOn { get; }
    }
}
