/*
 * Declares keyed pending integer results and a runner for tasks the caller does not await.
 * CreatePendingTask, GetPendingTask and SetTaskResult must use the same key string for a result to
 * reach whoever awaits that TaskCompletionSource's Task.
 */
using System.Threading.Tasks;
using NodaTime;

namespace QuaveRa.App.Common.Contracts.Helpers
{
    public interface IFireAndForgetStatusHelper
    {
        Duration SpecFlowCancelTaskAfter { get; }

        bool IsExecutingInSpecFlowTests { get; }

        TaskCompletionSource<int> CreatePendingTask(string key);

        TaskCompletionSource<int> GetPendingTask(string key);

        void SetTaskResult(string key, int result);

        Task Run(Task task);
    }
}
