// Stand-in for FFImageLoading's TaskParameter extensions: run a load that only downloads into the cache.
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public static class TaskParameterExtensions
    {
        /// <summary>Downloads the image into the disk cache unless it is there; throws if the download fails.</summary>
        public static async Task DownloadOnlyAsync(this TaskParameter parameters)
        {
            var config = ImageService.Instance.Config;
            await config.DownloadCache.DownloadAndCacheIfNeededAsync(parameters.Path, parameters, config, CancellationToken.None)
                .ConfigureAwait(false);
        }
    }
}
