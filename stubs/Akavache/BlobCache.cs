// Stand-in for Akavache's static BlobCache: the app-wide caches, named after the application.
using System;
using System.IO;

namespace Akavache
{
    public static class BlobCache
    {
        private static readonly object Sync = new object();
        private static IBlobCache _localMachine;
        private static ISecureBlobCache _secure;
        private static IBlobCache _inMemory;

        /// <summary>Names the folder the file-backed caches keep their entries in; read when LocalMachine or Secure is first used.</summary>
        public static string ApplicationName { get; set; }

        /// <summary>The kind DateTime values are given when objects are read back; null keeps the kind they were written with.</summary>
        public static DateTimeKind? ForcedDateTimeKind { get; set; }

        /// <summary>Nothing has to be set up beforehand: each cache is created, and its stored entries loaded, on first use.</summary>
        public static void EnsureInitialized()
        {
        }

        /// <summary>Entries kept in files under the application's folder, so they outlive the process.</summary>
        public static IBlobCache LocalMachine
        {
            get
            {
                lock (Sync)
                {
                    return _localMachine ??= new FileBlobCache(CacheFolder("BlobCache"));
                }
            }
        }

        /// <summary>A second file-backed cache in its own folder, for the entries the app keeps apart from the local cache.</summary>
        public static ISecureBlobCache Secure
        {
            get
            {
                lock (Sync)
                {
                    return _secure ??= new FileBlobCache(CacheFolder("SecretCache"));
                }
            }
        }

        /// <summary>A cache that lives only as long as the process.</summary>
        public static IBlobCache InMemory
        {
            get
            {
                lock (Sync)
                {
                    return _inMemory ??= new InMemoryBlobCache();
                }
            }
        }

        private static string CacheFolder(string name)
        {
            if (string.IsNullOrWhiteSpace(ApplicationName))
            {
                throw new InvalidOperationException("Set BlobCache.ApplicationName before using the file-backed caches.");
            }

            var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            if (string.IsNullOrEmpty(root))
            {
                root = Path.GetTempPath();
            }

            return Path.Combine(root, ApplicationName, name);
        }
    }
}
