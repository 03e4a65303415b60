/*
 * Starts thread pool logging, returning a Task to await.
 */
namespace QuaveRa.Common.Contracts.Logging
{
    using System.Threading.Tasks;

    public interface IThreadPoolLogger
    {
        Task StartLoggingAsync();
    }
}
