/*
 * One error handler: an integer Order, an async test of whether it accepts an exception, and async
 * handling that yields an ErrorResult.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IErrorHandler
	{
		int Order { get; }

		Task<bool> CanHandleAsync(Exception ex);

		Task<ErrorResult> HandleExceptionAsync(Exception ex);
	}
}
