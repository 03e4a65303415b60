/*
 * Popup request carrying an asynchronous delegate; the constructor stores it without running it.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    public class ExecuteTaskPopupRequest : IPopupRequest
    {
        public Func<Task> Func { get; }

        public ExecuteTaskPopupRequest(Func<Task> func)
        {
            Func = func;
        }
    }
}
