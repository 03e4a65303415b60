// Stand-in for FFImageLoading.ImageService: the shared image service holding the configuration.
using System.Net.Http;
using FFImageLoading.Cache;
using FFImageLoading.Config;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public class ImageService
    {
        private static readonly ImageService instance = new ImageService();
        private readonly object _sync = new object();
        private Configuration _config;

        public static ImageService Instance => instance;

        /// <summary>The configuration given to Initialize, else one with defaults.</summary>
        public Configuration Config
        {
            get
            {
                lock (_sync)
                {
                    return _config ?? (_config = Complete(new Configuration()));
                }
            }
        }

        public void Initialize(Configuration configuration)
        {
            lock (_sync)
            {
                _config = Complete(configuration ?? new Configuration());
            }
        }

        public TaskParameter LoadUrl(string url)
        {
            return new TaskParameter(url);
        }

        private static Configuration Complete(Configuration configuration)
        {
            configuration.HttpClient = configuration.HttpClient ?? new HttpClient();
            configuration.DownloadCache = configuration.DownloadCache ?? new DownloadCache();
            return configuration;
        }
    }
}
