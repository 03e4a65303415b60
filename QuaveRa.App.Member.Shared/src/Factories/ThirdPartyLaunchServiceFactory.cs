/*
 * Looks up the launch service configured for a given third party.
 */
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Services.Launch.ThirdParty;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Factories
{
    public class ThirdPartyLaunchServiceFactory : IThirdPartyLaunchServiceFactory
    {
        private readonly IThirdPartyLaunchService[] _remoteLaunchServices;

        public ThirdPartyLaunchServiceFactory(IThirdPartyLaunchService[] remoteLaunchServices)
        {
            _remoteLaunchServices = remoteLaunchServices;
        }

        public IThirdPartyLaunchService GetThirdPartyLaunchService(WellKnownThirdParty thirdParty)
        {
            // Matches on each service's Config.ThirdParty. The first match in array order wins,
            // and null is returned when none match.
            return _remoteLaunchServices.FirstOrDefault(r => r.Config.ThirdParty == thirdParty);
        }
    }
}
