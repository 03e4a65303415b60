// Stand-in for Akavache's persistent blob cache: the in-memory cache, with each entry also kept in a file of its own folder.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Akavache
{
    /// <summary>
    /// Entries live in one JSON file per key, named by the key's SHA-256 hash, where Akavache keeps
    /// them in an SQLite database.
    /// </summary>
    internal sealed class FileBlobCache : InMemoryBlobCache
    {
        private const string Extension = ".entry";
        private readonly string _folder;

        /// <summary>Loads the entries a previous run left in the folder; expired or unreadable ones are deleted.</summary>
        public FileBlobCache(string folder)
        {
            _folder = folder;
            Directory.CreateDirectory(folder);

            var now = DateTimeOffset.UtcNow;
            foreach (var path in Directory.GetFiles(folder, "*" + Extension))
            {
                StoredEntry stored = null;
                try
                {
                    stored = JsonConvert.DeserializeObject<StoredEntry>(File.ReadAllText(path));
                }
                catch (Exception ex) when (ex is IOException || ex is JsonException)
                {
                }

                var entry = stored?.Key == null ? null : new CacheEntry(stored.Data, stored.TypeName, stored.CreatedAt, stored.ExpiresAt);
                if (entry == null || entry.IsExpired(now))
                {
                    File.Delete(path);
                    continue;
                }

                Restore(stored.Key, entry);
            }
        }

        private protected override void OnStored(string key, CacheEntry entry)
        {
            var stored = new StoredEntry
            {
                Key = key,
                TypeName = entry.TypeName,
                CreatedAt = entry.CreatedAt,
                ExpiresAt = entry.ExpiresAt,
                Data = entry.Data
            };

            var path = PathOf(key);
            var temporary = path + ".tmp";
            // The data is written as plain JSON even for BlobCache.Secure, which Akavache
            // encrypts.
            File.WriteAllText(temporary, JsonConvert.SerializeObject(stored));
            File.Move(temporary, path, true);
        }

        private protected override void OnRemoved(string key)
        {
            File.Delete(PathOf(key));
        }

        /// <summary>Keys may hold any character, so each file is named after the key's hash.</summary>
        private string PathOf(string key)
        {
            var hash = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            return Path.Combine(_folder, Convert.ToHexString(hash) + Extension);
        }

        private sealed class StoredEntry
        {
            public string Key { get; set; }

            public string TypeName { get; set; }

            public DateTimeOffset CreatedAt { get; set; }

            public DateTimeOffset? ExpiresAt { get; set; }

            public byte[] Data { get; set; }
        }
    }
}
