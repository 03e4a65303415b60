/*
 * Offers the same check-and-launch pair as ILaunchService, but the target is chosen by a
 * WellKnownThirdParty value instead of a config.
 */
using System.Threading.Tasks;

using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IThirdPartyLauncherService
	{
		Task<bool> LaunchAsync(WellKnownThirdParty thirdParty);

		bool IsInstalled(WellKnownThirdParty thirdParty);
	}
}
