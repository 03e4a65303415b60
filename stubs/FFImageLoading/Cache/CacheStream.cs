// Stand-in for FFImageLoading.Cache.CacheStream: where a downloaded image lies in the disk cache.
namespace FFImageLoading.Cache
{
    public class CacheStream
    {
        public CacheStream(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }
    }
}
