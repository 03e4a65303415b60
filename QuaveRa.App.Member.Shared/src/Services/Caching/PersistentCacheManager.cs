/*
 * Hands the injected Akavache secure blob cache to BaseCacheManager as the store used for
 * persistent data.
 */
using Akavache;
using QuaveRa.App.Common.Configs;
using Splat;

namespace QuaveRa.App.Member.Shared.Services.Caching
{
    public class PersistentCacheManager : BaseCacheManager, IPersistentCacheManager
    {
        public PersistentCacheManager(ISecureBlobCache blobCache)
        {
            BlobCache = blobCache;
        }
    }
}
