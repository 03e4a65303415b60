/*
 * Both public methods forward the current Config to the injected launch service, so subclasses
 * differ only in the target they supply and the service they are given.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Config;

namespace QuaveRa.App.Member.Shared.Services.Launch.ThirdParty
{
  public abstract class ThirdPartyLaunchServiceBase : IThirdPartyLaunchService
  {
    private readonly ILaunchService _launchService;

    /// <summary>
    /// Subclasses either set this in their constructor or override it; the override is read on
    /// every call.
    /// </summary>
    public virtual ThirdPartyLaunchConfig Config { get; protected set; }

    protected ThirdPartyLaunchServiceBase(ILaunchService launchService)
    {
      _launchService = launchService;
    }

    public bool IsInstalled()
    {
      return _launchService.IsInstalled(Config);
    }

    public async Task<bool> LaunchAsync()
    {
      return await _launchService.LaunchAsync(Config);
    }
  }
}
