// Stand-in for FFImageLoading's download cache: downloads an URL once through the configured HttpClient into a cache file.
using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Config;
using FFImageLoading.Work;

namespace FFImageLoading.Cache
{
    public class DownloadCache
    {
        public DownloadCache()
            : this(Path.Combine(Path.GetTempPath(), "FFImageLoading.Cache"))
        {
        }

        public DownloadCache(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }

        /// <summary>
        /// Returns the cache file of the URL, downloading it first when it is not cached yet. A failed
        /// download (HTTP error status or time-out) throws and leaves no file.
        /// </summary>
        public async Task<CacheStream> DownloadAndCacheIfNeededAsync(string url, TaskParameter parameters, Configuration configuration, CancellationToken token)
        {
            // Unlike FFImageLoading's download cache, this stub never reads parameters: the file
            // name comes from the URL alone, so a custom cache key or cache duration set on the
            // load has no effect, and a cached file never expires.
            var filePath = Path.Combine(Folder, KeyOf(url));
            if (File.Exists(filePath))
                return new CacheStream(filePath);

            Directory.CreateDirectory(Folder);
            var client = configuration.HttpClient ?? new HttpClient();
            var partPath = filePath + "." + Guid.NewGuid().ToString("N") + ".part";
            try
            {
                using (var headersTimeout = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    headersTimeout.CancelAfter(TimeSpan.FromSeconds(configuration.HttpHeadersTimeout));
                    using (var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, headersTimeout.Token).ConfigureAwait(false))
                    {
                        response.EnsureSuccessStatusCode();
                        using (var readTimeout = CancellationTokenSource.CreateLinkedTokenSource(token))
                        {
                            readTimeout.CancelAfter(TimeSpan.FromSeconds(configuration.HttpReadTimeout));
                            using (var body = await response.Content.ReadAsStreamAsync(readTimeout.Token).ConfigureAwait(false))
                            using (var file = File.Create(partPath))
                            {
                                await body.CopyToAsync(file, readTimeout.Token).ConfigureAwait(false);
                            }
                        }
                    }
                }

                File.Move(partPath, filePath, true);
            }
            finally
            {
                if (File.Exists(partPath))
                    File.Delete(partPath);
            }

            return new CacheStream(filePath);
        }

        private static string KeyOf(string url)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(url));
                var key = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                    key.Append(b.ToString("x2"));
                return key.ToString();
            }
        }
    }
}
