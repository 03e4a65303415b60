/*
 * ApiExceptionBase subtype built from a message only, so ErrorCode starts null.
 */
namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class ForbiddenException : ApiExceptionBase
{
	public ForbiddenException(string message) : base(message)
	{
	}
}
}
