/*
 * Waits a given number of milliseconds, either blocking or as an awaitable Task.
 */
namespace QuaveRa.Common.Contracts
{
    using System.Threading.Tasks;
    public interface IDelayProvider
    {
        void Delay(int milliseconds);
        Task DelayAsync(int milliseconds);
    }
}
