/*
 * Checks whether the third-party app described by a ThirdPartyLaunchConfig is installed, and
 * launches it with a bool result.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Config;

namespace QuaveRa.App.Member.Shared.Services.Launch
{
    public interface ILaunchService
    {
        bool IsInstalled(ThirdPartyLaunchConfig config);

        Task<bool> LaunchAsync(ThirdPartyLaunchConfig config);
    }
}
