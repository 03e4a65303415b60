/*
 * Object-typed envelope for in-memory caching; its refreshAfter argument becomes the base class's
 * expiry time.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Cache.New.Models
{
    public class MemoryCacheEnvelope : CacheEnvelope<object>, IMemoryCacheEnvelope
    {
        public MemoryCacheEnvelope(object cacheObject, ZonedDateTime refreshAfter) : base(cacheObject, refreshAfter)
        {
        }
    }
}
