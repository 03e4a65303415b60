/*
 * Returns an IThirdPartyLaunchService for a given WellKnownThirdParty enum value.
 */
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IThirdPartyLaunchServiceFactory
	{
		IThirdPartyLaunchService GetThirdPartyLaunchService(WellKnownThirdParty thirdParty);
	}
}
