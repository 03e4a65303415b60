/*
 * Exposes one single-slot semaphore, so callers that hold it run one at a time.
 */
using System.Threading;
using QuaveRa.App.Member.Contracts.Providers;

namespace QuaveRa.App.Member.Shared.Providers
{
    public class CommonLockProvider : ICommonLockProvider
    {
        public SemaphoreSlim NavigationLock { get; } = new SemaphoreSlim(1, 1);
    }
}
