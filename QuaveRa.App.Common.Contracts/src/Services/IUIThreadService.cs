/*
 * Runs an Action on the UI thread, either fire-and-forget or awaitable through a Task.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IUIThreadService
	{
		void ExecuteOnUIThread(Action action);

		Task ExecuteOnUIThreadAsync(Action action);
	}
}
