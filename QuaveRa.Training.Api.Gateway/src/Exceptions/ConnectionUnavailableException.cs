/*
 * Plain Exception with only a message; unlike the ApiExceptionBase types, it has no ErrorCode.
 */
using System;

namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class ConnectionUnavailableException : Exception
{
	public ConnectionUnavailableException(string messages) : base(messages)
	{
	}
}
}
