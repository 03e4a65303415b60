/*
 * Runs tasks asynchronously, or blocks until they finish when the helper reports SpecFlow test
 * execution, so test steps see completed work. Each method checks IsExecutingInSpecFlowTests first
 * and picks its path from that flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class FireAndForgetExtension
    {
        public static async Task WhenAll(this IFireAndForgetStatusHelper helper, params Task[] tasks)
        {
            if (helper.IsExecutingInSpecFlowTests)
            {
                // This is a blocking wait, so a faulted task surfaces here as an
                // AggregateException rather than as the task's own exception.
                Task.WaitAll(tasks);
            }
            else
            {
                await Task.WhenAll(tasks);
            }
        }

        public static async Task WhenAll(this IFireAndForgetStatusHelper helper, System.Collections.Generic.IEnumerable<Task> tasks)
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
                    Task.WaitAll(task);
                }
                catch (Exception e)
                {
                    // In test mode a failure is written to the console and breaks into an attached
                    // debugger. It is then swallowed, and the caller still gets a completed task.
                    Console.WriteLine(e);
                    System.Diagnostics.Debugger.Break();
                }

                return Task.CompletedTask;
            }

            // Outside tests the task is handed back unchanged for the caller to await or ignore.
            return task;
        }

        public static Task Run(this IFireAndForgetStatusHelper helper, Task task, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            if (helper.IsExecutingInSpecFlowTests)
            {
                var milliseconds = (int)helper.SpecFlowCancelTaskAfter.TotalMilliseconds;
                // Cancellation is scheduled before blocking. A task that observes this source's
                // token is cancelled after SpecFlowCancelTaskAfter instead of waiting
                // indefinitely. Unlike the single-argument Run, failures here are not caught.
                cancellationTokenSource.CancelAfter(milliseconds);
                Task.WaitAll(task);
                return Task.CompletedTask;
            }

            return task;
        }
    }
}
