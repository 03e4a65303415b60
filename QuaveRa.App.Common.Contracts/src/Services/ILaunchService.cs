/*
 * Checks for and launches a third-party target described by a ThirdPartyLaunchConfig, which is
 * passed on every call.
 */
using System.Threading.Tasks;

using QuaveRa.App.Common.Contracts.Config;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface ILaunchService
	{
		bool IsInstalled(ThirdPartyLaunchConfig config);
		Task<bool> LaunchAsync(ThirdPartyLaunchConfig config);
	}
}
