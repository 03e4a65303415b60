/*
 * Runs work on the Xamarin.Forms main thread. ExecuteOnUIThread queues the action and returns at
 * once, while the async overloads return a task that finishes only after the work has run.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public class UIThreadService : IUIThreadService
    {
        public void ExecuteOnUIThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        public Task ExecuteOnUIThreadAsync(Action action)
        {         
            return Device.InvokeOnMainThreadAsync(action);
        }

        public Task ExecuteOnUIThreadAsync(Func<Task> func)
        {
            return Device.InvokeOnMainThreadAsync(func);
        }
    }
}
