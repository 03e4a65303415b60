/*
 * String constants naming error cases, each equal to its own constant name.
 */
namespace QuaveRa.Training.Api.Gateway.WellKnown
{
public class WellKnownExceptionErrors
{
	public const string ServerMaintenance = "ServerMaintenance";
	public const string UnexpectedProblem = "UnexpectedProblem";
	public const string UnavailableConnection = "UnavailableConnection";
}
}
