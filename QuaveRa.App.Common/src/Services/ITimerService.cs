/*
 * Timer contract with two forms: one takes a callback that returns bool, the other a cancellable
 * Action with a CancellationToken.
 */
using System;
using System.Threading;

namespace QuaveRa.App.Common.Services
{
    public interface ITimerService
    {
        void StartTimer(TimeSpan interval, Func<bool> callback);

        void StartCancellableTimer(TimeSpan interval, Action callback, CancellationToken token);
    }
}
