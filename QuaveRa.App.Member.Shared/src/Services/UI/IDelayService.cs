/*
 * Waits a given number of milliseconds, optionally with cancellation; global:: makes System
 * resolve from the root namespace.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public interface IDelayService
    {
        Task Delay(int milliseconds);

        Task Delay(int milliseconds, global::System.Threading.CancellationToken token);
    }
}
