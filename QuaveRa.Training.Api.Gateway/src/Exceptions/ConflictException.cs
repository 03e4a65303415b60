/*
 * ApiExceptionBase subtype built from a message only, so ErrorCode starts null.
 */
namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class ConflictException : ApiExceptionBase
{
	public ConflictException(string message) : base(message)
	{
	}
}
}
