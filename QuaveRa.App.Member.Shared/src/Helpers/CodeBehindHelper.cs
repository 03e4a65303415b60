using QuaveRa.App.Common.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Helpers
{
	/* For handle the unhandled excpections
		Use this when you call external api call (API),
		UI methods (on code behind file)
		or in a flow where you cannot use ApplicationUnhandledExceptionService
	*/
	public static class CodeBehindHelper
	{
		/// <summary>
		/// Any exception is reported and swallowed, and default(T) is returned, so callers must
		/// treat null or zero as failure. Cancellation exceptions are swallowed too.
		/// </summary>
		public static async Task<T> ExecuteWithErrorHandlerAsync<T>(Func<Task<T>> action)
		{
			try
			{
				return await action();
			}
			catch (Exception ex)
			{
				ReportException(ex);
				return default(T);
			}
		}

		/// <summary>
		/// The awaited task's exception is caught here, but a fault in code that runs after this
		/// returns is not.
		/// </summary>
		public static async Task ExecuteWithErrorHandlerAsync(Func<Task> action)
		{
			try
			{
				await action();
			}
			catch (Exception ex)
			{
				ReportException(ex);
			}
		}

		public static T ExecuteWithErrorHandler<T>(Func<T> action)
		{
			try
			{
				return action();
			}
			catch (Exception ex)
			{
				ReportException(ex);
				return default(T);
			}
		}

		public static void ExecuteWithErrorHandler(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				ReportException(ex);
			}
		}

		/// <summary>
		/// Every error reported through this helper is tagged as handled code-behind errors.
		/// </summary>
		private static void ReportException(Exception ex)
		{
			TrackingAppCenterService.TrackErrorStatic(ex, new Dictionary<string, string>
			{
				{ "Type", "Code Behind Error" },
				{ "Handled", "True" }
			});
		}
	}
}
