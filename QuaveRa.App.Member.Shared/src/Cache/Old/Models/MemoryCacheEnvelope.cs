/*
 * Object-typed envelope for the in-memory layer. The LocalDateTime overload converts to an
 * unspecified-kind DateTime, so it goes through the same base MinValue check.
 */
using NodaTime;
using System;

namespace QuaveRa.App.Member.Shared.Cache.Old.Models
{
    public class MemoryCacheEnvelope : CacheEnvelope<Object>, IMemoryCacheEnvelope
    {
        public MemoryCacheEnvelope(object cacheObject, DateTime refreshAfter) : base(cacheObject, refreshAfter)
        {
        }

        public MemoryCacheEnvelope(object cacheObject, LocalDateTime refreshAfter) : base(cacheObject, refreshAfter.ToDateTimeUnspecified())
        {
        }
    }
}
