/*
 * Hands the injected Akavache blob cache to BaseCacheManager as the store used for local cached
 * data.
 */
using Akavache;
using Newtonsoft.Json;
using Splat;
using System.Reactive.Linq;

namespace QuaveRa.App.Member.Shared.Services.Caching
{
    public class LocalCacheManager : BaseCacheManager, ILocalCacheManager
    {
        public LocalCacheManager(IBlobCache blobCache)
        {
            BlobCache = blobCache;
        }

    }
}
