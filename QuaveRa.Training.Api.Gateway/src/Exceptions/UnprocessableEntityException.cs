/*
 * ApiExceptionBase subtype built from a message only, so ErrorCode starts null.
 */
namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class UnprocessableEntityException: ApiExceptionBase
{
	public UnprocessableEntityException(string message) : base(message)
	{
	}
}
}
