/*
 * Wraps Task.Delay so waiting can be swapped out behind an interface.
 */
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public class DelayService : IDelayService
    {
        public async Task Delay(int milliseconds)
        {
            await Task.Delay(milliseconds);
        }

        /// <summary>
        /// A cancelled token ends the wait with a cancellation exception.
        /// </summary>
        public async Task Delay(int milliseconds, CancellationToken token)
        {
            await Task.Delay(milliseconds, token);
        }
    }
}
