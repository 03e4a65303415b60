/*
 * ApiExceptionBase subtype built from a message only, so ErrorCode starts null.
 */
namespace QuaveRa.Training.Api.Gateway.Exceptions
{
public class MaintenanceException : ApiExceptionBase
{
	public MaintenanceException(string message) : base(message)
	{
	}
}
}
