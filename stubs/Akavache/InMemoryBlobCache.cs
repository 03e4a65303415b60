// Stand-in for Akavache's in-memory blob cache: entries held in a dictionary, each with its expiry and, for objects, its type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;

namespace Akavache
{
    public class InMemoryBlobCache : ISecureBlobCache
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, CacheEntry> _entries = new Dictionary<string, CacheEntry>();

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            return Eager.Run(() => Put(key, new CacheEntry(data, null, DateTimeOffset.UtcNow, absoluteExpiration)));
        }

        public IObservable<byte[]> Get(string key)
        {
            return Eager.Run(() => Find(key)?.Data ?? throw NotFound(key));
        }

        /// <summary>Every change is written as it happens, so there is nothing left to flush.</summary>
        public IObservable<Unit> Flush()
        {
            return Eager.Run(() => { });
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Eager.Run(() => Remove(key));
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Eager.Run(() => RemoveWhere(_ => true));
        }

        public IObservable<Unit> Vacuum()
        {
            var now = DateTimeOffset.UtcNow;
            return Eager.Run(() => RemoveWhere(entry => entry.IsExpired(now)));
        }

        /// <summary>The live entry under the key, or null when there is none or it has expired.</summary>
        internal CacheEntry Find(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            lock (_sync)
            {
                return _entries.TryGetValue(key, out var entry) && !entry.IsExpired(DateTimeOffset.UtcNow) ? entry : null;
            }
        }

        /// <summary>The live entries stored as objects of the given type.</summary>
        internal List<CacheEntry> FindAll(string typeName)
        {
            var now = DateTimeOffset.UtcNow;
            lock (_sync)
            {
                return _entries.Values.Where(e => e.TypeName == typeName && !e.IsExpired(now)).ToList();
            }
        }

        internal void Put(string key, CacheEntry entry)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            lock (_sync)
            {
                _entries[key] = entry;
                OnStored(key, entry);
            }
        }

        internal void Remove(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            lock (_sync)
            {
                if (_entries.Remove(key))
                {
                    OnRemoved(key);
                }
            }
        }

        internal void RemoveWhere(Func<CacheEntry, bool> predicate)
        {
            lock (_sync)
            {
                foreach (var key in _entries.Where(pair => predicate(pair.Value)).Select(pair => pair.Key).ToList())
                {
                    _entries.Remove(key);
                    OnRemoved(key);
                }
            }
        }

        /// <summary>Puts an entry read back from storage, without writing it again.</summary>
        private protected void Restore(string key, CacheEntry entry)
        {
            lock (_sync)
            {
                _entries[key] = entry;
            }
        }

        private protected virtual void OnStored(string key, CacheEntry entry)
        {
        }

        private protected virtual void OnRemoved(string key)
        {
        }

        internal static KeyNotFoundException NotFound(string key)
        {
            return new KeyNotFoundException($"The given key '{key}' was not present in the cache.");
        }
    }

    /// <summary>One stored value: its bytes, the object type it was stored as (null for raw bytes), when it was stored and when it expires.</summary>
    internal sealed class CacheEntry
    {
        public CacheEntry(byte[] data, string typeName, DateTimeOffset createdAt, DateTimeOffset? expiresAt)
        {
            Data = data;
            TypeName = typeName;
            CreatedAt = createdAt;
            ExpiresAt = expiresAt;
        }

        public byte[] Data { get; }

        public string TypeName { get; }

        public DateTimeOffset CreatedAt { get; }

        public DateTimeOffset? ExpiresAt { get; }

        public bool IsExpired(DateTimeOffset now)
        {
            return ExpiresAt.HasValue && ExpiresAt.Value <= now;
        }
    }
}
