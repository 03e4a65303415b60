// Stand-in for Android's app storage as Xamarin.Forms uses it: the Application.Properties file and the isolated store that caches web images.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms.Internals;

namespace QuaveRa.Host.Platform
{
    /// <summary>Application.Properties, kept as JSON in one file of the app's data folder.</summary>
    public sealed class HostPropertiesDeserializer : IDeserializer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
        private static readonly object Sync = new object();

        private static string FilePath => Path.Combine(HostPlatform.DataFolder, "PropertyStore.json");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (Sync)
            {
                IDictionary<string, object> properties = null;
                if (File.Exists(FilePath))
                {
                    properties = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath), Settings);
                }

                // A missing file gives an empty dictionary, where Xamarin.Forms on Android gives
                // null; an unreadable file throws here, where Xamarin.Forms logs the error and
                // gives null.
                return Task.FromResult(properties ?? new Dictionary<string, object>());
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            lock (Sync)
            {
                Directory.CreateDirectory(HostPlatform.DataFolder);
                var copy = properties.ToDictionary(p => p.Key, p => p.Value);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(copy, Settings));
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>The app's isolated store: a folder of its data folder; paths are relative to it.</summary>
    internal sealed class HostIsolatedStorageFile : IIsolatedStorageFile
    {
        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
            => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path)), TimeSpan.Zero));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
            => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            var full = Full(path);
            // Missing folders are made before opening, unlike isolated storage, whose OpenFile
            // throws DirectoryNotFoundException for a path in an absent folder.
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            return Task.FromResult<Stream>(new FileStream(full, mode, access, share));
        }

        private static string Full(string path) => Path.Combine(HostPlatform.DataFolder, "isolated-storage", path.TrimStart('/', '\\'));
    }
}
