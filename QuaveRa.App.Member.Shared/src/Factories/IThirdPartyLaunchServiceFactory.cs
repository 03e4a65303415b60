/*
 * Declares a lookup that returns the launch service for a given WellKnownThirdParty value.
 */
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Services.Launch.ThirdParty;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Factories
{
    public interface IThirdPartyLaunchServiceFactory
    {
        IThirdPartyLaunchService GetThirdPartyLaunchService(WellKnownThirdParty thirdParty);
    }
}
