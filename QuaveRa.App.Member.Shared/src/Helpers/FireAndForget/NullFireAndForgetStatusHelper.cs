/*
 * Does nothing for fire-and-forget tracking: it reports that SpecFlow tests are not running and
 * sets a cancel delay of Duration.MaxValue. It returns null instead of any pending task, ignores
 * results, and Run hands back the same task it was given.
 */
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Helpers.FireAndForget
{
    public class NullFireAndForgetStatusHelper : IFireAndForgetStatusHelper
    {
        public Duration SpecFlowCancelTaskAfter => Duration.MaxValue;

        public bool IsExecutingInSpecFlowTests => false;

        public TaskCompletionSource<int> CreatePendingTask(string key)
        {
            // Callers get null here and must not dereference it.
            return null;
        }

        public TaskCompletionSource<int> GetPendingTask(string key)
        {
            return null;
        }

        public void SetTaskResult(string key, int result)
        {
        }

        public Task Run(Task task)
        {
            return task;
        }
    }
}
