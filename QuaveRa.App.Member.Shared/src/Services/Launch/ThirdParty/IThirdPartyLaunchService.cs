/*
 * One launcher per third party. It carries its own ThirdPartyLaunchConfig, so IsInstalled and
 * LaunchAsync take no arguments.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Config;

namespace QuaveRa.App.Member.Shared.Services.Launch.ThirdParty
{
    public interface IThirdPartyLaunchService
    {
        ThirdPartyLaunchConfig Config { get; }

        bool IsInstalled();

        Task<bool> LaunchAsync();
    }
}
