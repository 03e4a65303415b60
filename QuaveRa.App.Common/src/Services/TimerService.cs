/*
 * Runs callbacks on the Xamarin.Forms main thread at a fixed interval, in one of two ways.
 * Device.StartTimer repeats while its callback returns true. The cancellable variant runs a
 * background loop that ends when its CancellationToken is cancelled.
 */
using System;
using System.Threading;

namespace QuaveRa.App.Common.Services
{
    using Xamarin.Forms;
    using System.Threading.Tasks;

    public class TimerService : ITimerService
    {
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Device.StartTimer(interval, callback);
        }

        public void StartCancellableTimer(TimeSpan interval, Action callback, CancellationToken token)
        {
            Task.Run(async () => 
                    {
                        try
                            {
                             while (!token.IsCancellationRequested)
                             {
                                 await Task.Delay(interval, token);
                                 // This check stops a callback from being queued when cancellation
                                 // arrives just as the delay ends. Cancellation during the delay
                                 // throws TaskCanceledException, which is caught below so the loop
                                 // ends quietly.
                                 if (token.IsCancellationRequested)
                                     return;

                                 // The callback is queued, not awaited, so the next delay starts
                                 // without waiting for it to finish.
                                 Device.BeginInvokeOnMainThread(() =>  { callback.Invoke(); });
                            }
                        }
                        catch (TaskCanceledException) { }
                    });
        }
    }
}
