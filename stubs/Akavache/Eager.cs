// Stand-in helper for Akavache's observables: runs each operation at once and replays its outcome to whoever subscribes.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;

namespace Akavache
{
    internal static class Eager
    {
        public static IObservable<T> Run<T>(Func<T> operation)
        {
            try
            {
                return Observable.Return(operation());
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }
        }

        public static IObservable<Unit> Run(Action operation)
        {
            return Run(() =>
            {
                operation();
                return Unit.Default;
            });
        }

        /// <summary>Starts the task now; the observable gives its result, or its failure, once it ends.</summary>
        public static IObservable<T> Start<T>(Func<Task<T>> operation)
        {
            try
            {
                return operation().ToObservable();
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }
        }
    }
}
