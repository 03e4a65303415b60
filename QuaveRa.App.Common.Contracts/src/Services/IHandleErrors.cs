/*
 * Turns an exception into an ErrorResult, offering both a synchronous and an asynchronous form.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IHandleErrors
	{
		ErrorResult HandleException(Exception ex);
		Task<ErrorResult> HandleExceptionAsync(Exception ex);
	}
}
