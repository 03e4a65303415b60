using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.Caching
{
    /// <summary>
    /// The local (non-secure) cache; its members are those of every cache manager.
    /// </summary>
    public interface ILocalCacheManager : IBaseCacheManager
    {
    }
}
