// Stand-in for Akavache's cache interfaces: every operation runs at once and hands back its result as an observable.
using System;
using System.Reactive;

namespace Akavache
{
    public interface IBlobCache
    {
        /// <summary>Stores raw bytes under the key; a null expiry never expires.</summary>
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

        /// <summary>The bytes under the key; fails with KeyNotFoundException when absent or expired.</summary>
        IObservable<byte[]> Get(string key);

        IObservable<Unit> Flush();

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();

        /// <summary>Drops every expired entry.</summary>
        IObservable<Unit> Vacuum();
    }

    public interface ISecureBlobCache : IBlobCache
    {
    }
}
