using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Common.Extensions
{
    /// <summary>
    /// Provides extension methods to allow the viewer to control whether tasks execute as "fire and forget" or "fire and blocking wait"
    /// (the prior is for the app when wanting to keep the user experience responsive, the later is for SpecFlow based testing where by
    /// default the app will try to test in a multi-threaded mannar - not supported when test parallelization is off)
    /// </summary>
    public static class FireAndForgetExtension
    {
        /// <summary>
        /// Enables tasks to run to completion either via a fire and forget or as a blocking operation (for spec flow based testing), depending on the mode we are operating in.
        /// </summary>
        /// <param name="helper">Helper.</param>
        /// <param name="tasks">Tasks.</param>
        public static async Task WhenAll(this IFireAndForgetStatusHelper helper, params Task[] tasks )
        {
            // Under SpecFlow the calling thread blocks until all tasks finish, so the returned
            // task is already complete.
            if (helper.IsExecutingInSpecFlowTests)
            {
                // A fault surfaces here as an AggregateException rather than the first inner
                // exception.
                Task.WaitAll(tasks);
            }
            else
            {
                await Task.WhenAll(tasks);
            }
        }

        public static async Task WhenAll(this IFireAndForgetStatusHelper helper, IEnumerable<Task> tasks)
        {
            if (helper.IsExecutingInSpecFlowTests)
            {
                Task.WaitAll(tasks.ToArray());
            }
            else
            {
                await Task.WhenAll(tasks);
            }
        }

        public static Task Run(this IFireAndForgetStatusHelper helper, Task task)
        {
            if (helper.IsExecutingInSpecFlowTests)
            {
                try
                {
                    // Faults are only logged and break into an attached debugger, so a failing
                    // test task never stops the caller.
                    Task.WaitAll(new[] { task });
                }
                catch(System.Exception ex)
                {
                    System.Console.WriteLine(ex);
                    Debugger.Break();
                }
                // Outside tests the original task is returned and the caller decides whether to
                // await it.
                return Task.CompletedTask;
            }

            return task;
        }

        public static Task Run(this IFireAndForgetStatusHelper helper, Task task, CancellationTokenSource cancellationTokenSource)
        {
            if (helper.IsExecutingInSpecFlowTests)
            {
                // The cast assumes the duration fits in an int of milliseconds; CancelAfter
                // rejects negative values other than -1.
                var delayMillisecs = (int)helper.SpecFlowCancelTaskAfter.TotalMilliseconds;
                cancellationTokenSource.CancelAfter(delayMillisecs);
                // Unlike the overload without a token source, a fault here propagates to the
                // caller.
                Task.WaitAll(new[] { task });
                return Task.CompletedTask;
            }

            return task;
        }
    }
}
