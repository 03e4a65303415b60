/*
 * Starts sharing a text with a title; the void return reports no outcome.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IShareLauncherService
	{
		void LaunchShare(string shareTitle, string textToShare);
	}
}
