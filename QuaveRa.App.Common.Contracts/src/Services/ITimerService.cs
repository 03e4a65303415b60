/*
 * Two timer forms: one takes a bool-returning callback, the other takes a plain Action together
 * with a CancellationToken.
 */
using System;
using System.Threading;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface ITimerService
	{
		void StartTimer(TimeSpan interval, Func<bool> callback);
		void StartCancellableTimer(TimeSpan interval, Action callback, CancellationToken token);
	}
}
