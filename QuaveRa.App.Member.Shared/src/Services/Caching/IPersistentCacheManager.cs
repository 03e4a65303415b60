using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.Caching
{
    /// <summary>
    /// The secure cache that survives sign-out; its members are those of every cache manager.
    /// </summary>
    public interface IPersistentCacheManager : IBaseCacheManager
    {
    }
}
