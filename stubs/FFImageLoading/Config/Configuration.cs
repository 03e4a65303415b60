// Stand-in for FFImageLoading.Config.Configuration: the image service's settings.
using System.Net.Http;
using FFImageLoading.Cache;

namespace FFImageLoading.Config
{
    public class Configuration
    {
        public HttpClient HttpClient { get; set; }

        public bool FadeAnimationEnabled { get; set; }

        public bool FadeAnimationForCachedImages { get; set; }

        /// <summary>Seconds to wait for the response headers.</summary>
        public int HttpHeadersTimeout { get; set; } = 15;

        /// <summary>Seconds to wait for the whole body once the headers came.</summary>
        public int HttpReadTimeout { get; set; } = 30;

        public DownloadCache DownloadCache { get; set; }
    }
}
