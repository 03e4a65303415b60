/*
 * Gets the launcher for a given third party from a factory and either reports whether it is
 * installed or launches it. A launch is attempted only after the launcher says it is installed.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Factories;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Launch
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
      Services.Launch.ThirdParty.IThirdPartyLaunchService service = _thirdPartyLaunchServiceFactory.GetThirdPartyLaunchService(thirdParty);

      // When the launcher reports not installed, false is returned and LaunchAsync is never
      // called.
      if (service.IsInstalled())
      {
        return await service.LaunchAsync();
      }

      return false;
    }

    public bool IsInstalled(WellKnownThirdParty thirdParty)
    {
      // Each call asks the factory again; no launcher is kept here.
      Services.Launch.ThirdParty.IThirdPartyLaunchService service = _thirdPartyLaunchServiceFactory.GetThirdPartyLaunchService(thirdParty);
      return service.IsInstalled();
    }
  }
}
