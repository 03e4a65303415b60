/*
 * Chooses the launch service whose configuration names the requested third party.
 */
using System.Linq;
using QuaveRa.App.Common.Contracts.Enums;
using QuaveRa.App.Common.Contracts.Services;

namespace QuaveRa.App.Common.Factories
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
            // Services are checked in array order, so if two share a third party the earlier one
            // wins. No match gives null.
            return _remoteLaunchServices.FirstOrDefault(r => r.Config.ThirdParty == thirdParty);
        }
    }
}
