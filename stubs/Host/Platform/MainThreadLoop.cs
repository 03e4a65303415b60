// Stand-in for Android's main looper: one thread runs, in order, every piece of work posted to it, and awaits on it come back to it; one loop per app process, which ends with it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Host.Platform
{
    public sealed class MainThreadLoop
    {
        private static readonly AsyncLocal<MainThreadLoop> Owner = new AsyncLocal<MainThreadLoop>();
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly CancellationTokenSource _stopped = new CancellationTokenSource();
        private readonly List<Exception> _unhandled = new List<Exception>();
        private Thread _thread;

        /// <summary>Runs after each piece of work once nothing more is queued, as a device draws its frame (see HostScreen).</summary>
        internal event Action Idle;

        /// <summary>The thread that runs the loop (before Run: the one that started the platform).</summary>
        public Thread Thread => _thread;

        public bool IsMainThread => Thread.CurrentThread == _thread;

        /// <summary>
        /// The loop of the app whose code runs here: work run on a loop, and what it sets off (tasks, timers,
        /// awaits), carries that loop along, as a process's threads belong to it; null outside every app.
        /// </summary>
        public static MainThreadLoop Current => Owner.Value;

        /// <summary>Whether the app's process has ended: nothing posted here runs any more.</summary>
        public bool IsStopped => _stopped.IsCancellationRequested;

        /// <summary>Exceptions that escaped posted work (an unhandled one would end the app on a device).</summary>
        public IReadOnlyList<Exception> UnhandledExceptions
        {
            get
            {
                lock (_unhandled)
                {
                    return _unhandled.ToArray();
                }
            }
        }

        /// <summary>Makes the calling thread the main thread: awaits started on it come back through the loop.</summary>
        internal void Adopt()
        {
            _thread = Thread.CurrentThread;
            Owner.Value = this;
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext(this));
        }

        public void Post(Action work)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            // Work posted after the process ended is dropped, as no thread of it is left to run it.
            if (!IsStopped)
            {
                _queue.Add(work);
            }
        }

        /// <summary>The app's process ends: the loop stops after the work it runs now; what is queued or posted later never runs.</summary>
        internal void Stop() => _stopped.Cancel();

        /// <summary>Runs the work on the main thread (at once when called there) and hands back its result.</summary>
        public Task<T> InvokeAsync<T>(Func<T> work)
        {
            if (IsMainThread)
            {
                return Task.FromResult(work());
            }

            if (IsStopped)
            {
                return Task.FromException<T>(new InvalidOperationException("The app's process has ended."));
            }

            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try
                {
                    done.SetResult(work());
                }
                catch (Exception exception)
                {
                    done.SetException(exception);
                }
            });
            return done.Task;
        }

        public Task InvokeAsync(Action work) => InvokeAsync(() =>
        {
            work();
            return true;
        });

        /// <summary>Runs the work on the main thread and waits there until the task it starts has ended.</summary>
        public Task<T> InvokeAsync<T>(Func<Task<T>> work) => InvokeAsync<Task<T>>(work).Unwrap();

        /// <summary>Calls the function on the main thread after each interval until it answers false.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Post(() =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    timer.Dispose();
                }
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>Makes the calling thread the main thread and runs what is posted until the token is cancelled.</summary>
        public void Run(CancellationToken cancellationToken)
        {
            Adopt();
            using var running = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _stopped.Token);
            try
            {
                while (!running.IsCancellationRequested)
                {
                    if (!_queue.TryTake(out var work, Timeout.Infinite, running.Token))
                    {
                        continue;
                    }

                    Execute(work);
                    if (_queue.Count == 0 && !running.IsCancellationRequested)
                    {
                        Execute(() => Idle?.Invoke());
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>Runs the loop on a thread of its own until Stop; for hosts whose own thread must stay free (tests).</summary>
        public void RunOnOwnThread()
        {
            var started = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Adopt();
                started.Set();
                Run(CancellationToken.None);
            })
            {
                IsBackground = true,
                Name = "main"
            };
            thread.Start();
            started.Wait();
        }

        private void Execute(Action work)
        {
            try
            {
                work();
            }
            catch (Exception exception)
            {
                lock (_unhandled)
                {
                    _unhandled.Add(exception);
                }

                Console.Error.WriteLine($"Unhandled exception on the main thread: {exception}");
            }
        }

        private sealed class MainThreadSynchronizationContext : SynchronizationContext
        {
            private readonly MainThreadLoop _loop;

            public MainThreadSynchronizationContext(MainThreadLoop loop)
            {
                _loop = loop;
            }

            public override void Post(SendOrPostCallback d, object state) => _loop.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_loop.IsMainThread)
                {
                    d(state);
                }
                else
                {
                    _loop.InvokeAsync(() => d(state)).GetAwaiter().GetResult();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
