/*
 * Exposes a shared SemaphoreSlim that callers use to guard navigation.
 */
using System.Threading;

namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface ICommonLockProvider
    {
        SemaphoreSlim NavigationLock { get; }
    }
}
