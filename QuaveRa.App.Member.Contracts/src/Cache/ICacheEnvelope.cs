/*
 * Wraps a cached value together with a check, made against an injected date provider, of whether
 * its refresh time has passed.
 */
using QuaveRa.Common.Contracts;

namespace QuaveRa.App.Member.Contracts.Cache
{
    public interface ICacheEnvelope<T>
    {
        T CacheObject { get; }

        bool RefreshHasExpired(IDateProvider dateProvider);
    }
}
