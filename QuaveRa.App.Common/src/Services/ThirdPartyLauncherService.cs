/*
 * Launches or checks for a known third-party app by asking a factory for the launch service that
 * matches the enum value, then delegating to that service.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Enums;
using QuaveRa.App.Common.Contracts.Services;

namespace QuaveRa.App.Common.Services
{
    public class ThirdPartyLauncherService : IThirdPartyLauncherService
    {
        private readonly IThirdPartyLaunchServiceFactory _thirdPartyLaunchServiceFactory;

        public ThirdPartyLauncherService(IThirdPartyLaunchServiceFactory thirdPartyLaunchServiceFactory)
        {
            _thirdPartyLaunchServiceFactory = thirdPartyLaunchServiceFactory;
        }

        public async Task<bool> LaunchAsync(WellKnownThirdParty thirdParty)
        {
            var service = _thirdPartyLaunchServiceFactory.GetThirdPartyLaunchService(thirdParty);
            // The && short-circuits, so LaunchAsync runs only when IsInstalled returns true; an
            // app that is not installed yields false without any launch attempt.
            return service.IsInstalled() && await service.LaunchAsync();
        }

        public bool IsInstalled(WellKnownThirdParty thirdParty)
        {
            return _thirdPartyLaunchServiceFactory.GetThirdPartyLaunchService(thirdParty).IsInstalled();
        }
    }
}
