using QuaveRa.App.Member.Shared.Providers.Dates;

namespace QuaveRa.App.Member.Shared.Cache.Old.Models
{
    /// <summary>
    /// Older envelope whose expiry is checked against an injected date provider, so tests can
    /// control the clock.
    /// </summary>
    public interface ICacheEnvelope<T>
    {
        T CacheObject { get; }

        bool RefreshHasExpired(IDateProvider dateProvider);
    }
}
