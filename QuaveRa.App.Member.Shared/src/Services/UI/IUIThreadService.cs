/*
 * Runs work on the UI thread; the async overloads return a Task, and the Func<Task> overload
 * accepts asynchronous work.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public interface IUIThreadService
    {
        void ExecuteOnUIThread (Action action);
        Task ExecuteOnUIThreadAsync (Action action);
        Task ExecuteOnUIThreadAsync (Func<Task> func);
    }
}
