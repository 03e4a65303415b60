/*
 * Does the same install check and launch as the config-based launcher, but is keyed by the
 * WellKnownThirdParty enum instead of a ThirdPartyLaunchConfig.
 */
using QuaveRa.App.Member.Shared.Enums;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Launch
{
    public interface IThirdPartyLauncherService
    {
        Task<bool> LaunchAsync(WellKnownThirdParty thirdParty);

        bool IsInstalled(WellKnownThirdParty thirdParty);
    }
}
