/*
 * ApiExceptionBase subtype taking a message and an optional error code, null by default.
 */
namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class BadRequestException : ApiExceptionBase
{
	public BadRequestException(string message, string errorCode = null) : base(message, errorCode)
	{
	}
}
}
