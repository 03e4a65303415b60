/*
 * Reports that no SpecFlow tests are running, so the FireAndForget extensions hand tasks back
 * unwaited. The pending-task methods return null, and results that are set are discarded.
 */
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Common.Helpers
{
    public class NullFireAndForgetStatusHelper : IFireAndForgetStatusHelper
    {
        /// <summary>
        /// Run reads this only when IsExecutingInSpecFlowTests is true, and here that is never the
        /// case.
        /// </summary>
        public Duration SpecFlowCancelTaskAfter => Duration.MaxValue;

        public bool IsExecutingInSpecFlowTests => false;

        public TaskCompletionSource<int> CreatePendingTask(string key)
        {
            return null;
        }

        public TaskCompletionSource<int> GetPendingTask(string key)
        {
            return null;
        }

        public void SetTaskResult(string key, int result)
        {

        }
    }
}
