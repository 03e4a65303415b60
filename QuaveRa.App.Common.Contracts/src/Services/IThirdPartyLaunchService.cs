/*
 * Per-target launcher: unlike ILaunchService, it holds the ThirdPartyLaunchConfig as a property
 * instead of taking it on each call.
 */
using System.Threading.Tasks;

using QuaveRa.App.Common.Contracts.Config;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IThirdPartyLaunchService
	{
		bool IsInstalled();
		Task<bool> LaunchAsync();
		ThirdPartyLaunchConfig Config { get; }
	}
}
