// Stand-in for Akavache's object extensions: objects are stored as JSON (Newtonsoft with NodaTime) and tagged with their type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;

namespace Akavache
{
    public static class ObjectCacheExtensions
    {
        private static readonly object SettingsSync = new object();
        private static JsonSerializerSettings _settings;
        private static DateTimeKind? _settingsKind;

        /// <summary>Fails with KeyNotFoundException when the key holds nothing, or only an expired entry.</summary>
        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return Eager.Run(() =>
            {
                var entry = StoreOf(blobCache).Find(key) ?? throw InMemoryBlobCache.NotFound(key);
                return Deserialize<T>(entry);
            });
        }

        /// <summary>Every live entry stored as a T.</summary>
        public static IObservable<IEnumerable<T>> GetAllObjects<T>(this IBlobCache blobCache)
        {
            return Eager.Run(() => (IEnumerable<T>)StoreOf(blobCache).FindAll(TypeName<T>()).Select(Deserialize<T>).ToList());
        }

        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return Eager.Run(() => Put(StoreOf(blobCache), key, value, absoluteExpiration));
        }

        public static IObservable<Unit> InsertObjects<T>(this IBlobCache blobCache, IDictionary<string, T> keyValuePairs, DateTimeOffset? absoluteExpiration = null)
        {
            return Eager.Run(() =>
            {
                var store = StoreOf(blobCache);
                foreach (var pair in keyValuePairs)
                {
                    Put(store, pair.Key, pair.Value, absoluteExpiration);
                }
            });
        }

        public static IObservable<Unit> InsertAllObjects<T>(this IBlobCache blobCache, IDictionary<string, T> keyValuePairs, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.InsertObjects(keyValuePairs, absoluteExpiration);
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return Eager.Run(() => StoreOf(blobCache).Remove(key));
        }

        /// <summary>Removes only the entries stored as a T; raw bytes and other types stay.</summary>
        public static IObservable<Unit> InvalidateAllObjects<T>(this IBlobCache blobCache)
        {
            var typeName = TypeName<T>();
            return Eager.Run(() => StoreOf(blobCache).RemoveWhere(entry => entry.TypeName == typeName));
        }

        /// <summary>The live cached value, else the fetched one, which is stored before it is given.</summary>
        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            InMemoryBlobCache store;
            CacheEntry entry;
            try
            {
                store = StoreOf(blobCache);
                entry = store.Find(key);
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }

            if (entry != null)
            {
                return Eager.Run(() => Deserialize<T>(entry));
            }

            return Eager.Start(async () =>
            {
                var value = await fetchFunc().ConfigureAwait(false);
                Put(store, key, value, absoluteExpiration);
                return value;
            });
        }

        /// <summary>
        /// Gives the live cached value first, if there is one; then, unless the predicate (given when the cached value was
        /// stored) says the cached value is fresh enough, fetches, stores and gives the fetched value as the last one.
        /// </summary>
        public static IObservable<T> GetAndFetchLatest<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, Func<DateTimeOffset, bool> fetchPredicate = null, DateTimeOffset? absoluteExpiration = null)
        {
            var results = new ReplaySubject<T>();
            InMemoryBlobCache store;
            try
            {
                store = StoreOf(blobCache);
                var entry = store.Find(key);
                if (entry != null)
                {
                    results.OnNext(Deserialize<T>(entry));
                    if (fetchPredicate != null && !fetchPredicate(entry.CreatedAt))
                    {
                        results.OnCompleted();
                        return results.AsObservable();
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while reading the cached value, such as JSON that no longer
                // deserializes as T, ends the stream here without fetching, whereas Akavache
                // treats a failed cache read as a miss and goes on to fetch.
                results.OnError(ex);
                return results.AsObservable();
            }

            // The fetch starts during this call, before anyone subscribes, whereas Akavache defers
            // both the cache read and the fetch until the first subscription.
            Eager.Start(async () =>
            {
                var value = await fetchFunc().ConfigureAwait(false);
                Put(store, key, value, absoluteExpiration);
                return value;
            }).Subscribe(value => results.OnNext(value), results.OnError, results.OnCompleted);

            return results.AsObservable();
        }

        /// <summary>The live cached value, else the created one, which is stored before it is given.</summary>
        public static IObservable<T> GetOrCreateObject<T>(this IBlobCache blobCache, string key, Func<T> fn, DateTimeOffset? absoluteExpiration = null)
        {
            return Eager.Run(() =>
            {
                var store = StoreOf(blobCache);
                var entry = store.Find(key);
                if (entry != null)
                {
                    return Deserialize<T>(entry);
                }

                var value = fn();
                Put(store, key, value, absoluteExpiration);
                return value;
            });
        }

        private static InMemoryBlobCache StoreOf(IBlobCache blobCache)
        {
            if (blobCache == null)
            {
                throw new ArgumentNullException(nameof(blobCache));
            }

            // Objects can be kept only in an InMemoryBlobCache or a subclass of it, such as the
            // file-backed cache, whereas Akavache's object extensions accept any IBlobCache.
            return blobCache as InMemoryBlobCache
                   ?? throw new NotSupportedException($"Objects can only be stored in the caches of {nameof(BlobCache)} or an {nameof(InMemoryBlobCache)}.");
        }

        private static void Put<T>(InMemoryBlobCache store, string key, T value, DateTimeOffset? absoluteExpiration)
        {
            var json = JsonConvert.SerializeObject(value, Settings());
            store.Put(key, new CacheEntry(Encoding.UTF8.GetBytes(json), TypeName<T>(), DateTimeOffset.UtcNow, absoluteExpiration));
        }

        private static T Deserialize<T>(CacheEntry entry)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(entry.Data), Settings());
        }

        /// <summary>Without assembly names, so entries written by an earlier build are still found.</summary>
        private static string TypeName<T>()
        {
            return typeof(T).ToString();
        }

        private static JsonSerializerSettings Settings()
        {
            lock (SettingsSync)
            {
                var kind = BlobCache.ForcedDateTimeKind;
                if (_settings == null || _settingsKind != kind)
                {
                    var settings = new JsonSerializerSettings
                    {
                        DateTimeZoneHandling = kind switch
                        {
                            DateTimeKind.Utc => DateTimeZoneHandling.Utc,
                            DateTimeKind.Local => DateTimeZoneHandling.Local,
                            DateTimeKind.Unspecified => DateTimeZoneHandling.Unspecified,
                            _ => DateTimeZoneHandling.RoundtripKind
                        }
                    };
                    _settings = settings.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
                    _settingsKind = kind;
                }

                return _settings;
            }
        }
    }
}
