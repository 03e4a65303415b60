/*
 * ApiExceptionBase subtype taking a message and an optional error code, null by default.
 */
namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class NotFoundException : ApiExceptionBase
{
	public NotFoundException(string message, string errorCode = null) : base(message, errorCode)
	{
	}
}
}
