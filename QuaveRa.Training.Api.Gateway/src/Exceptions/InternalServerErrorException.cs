/*
 * ApiExceptionBase subtype whose constructor requires both a message and an error code.
 */
namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class InternalServerErrorException : ApiExceptionBase
{
	public InternalServerErrorException(string message, string errorCode) : base(message, errorCode)
	{
	}
}
}
