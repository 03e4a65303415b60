/*
 * Base exception that holds a message and an optional, settable error code, which is null by
 * default.
 */
using System;

namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class ApiExceptionBase : Exception
{
	public ApiExceptionBase(string message, string errorCode = null) : base(message)
	{
		ErrorCode = errorCode;
	}

	public string ErrorCode { get; set; }
}
}
