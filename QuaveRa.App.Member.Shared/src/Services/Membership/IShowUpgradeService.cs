/*
 * Premium and standard upgrades each have an availability check and an option getter.
 * NavigateToUpgradeBrowser receives the navigate function from its caller, so the navigation runs
 * through whatever delegate is passed.
 */
using QuaveRa.App.Member.Shared.Models.Member;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Membership
{
    public interface IShowUpgradeService
    {
        Task<bool> IsPremiumUpgradeAvailableAsync();

        Task<bool> IsStandardUpgradeAvailableAsync();

        Task<UpgradeOptionModel> GetPremiumUpgradeOption();

        Task<UpgradeOptionModel> GetStandardUpgradeOption();

        Task NavigateToUpgradeBrowser(
            INavigationParameters parameters,
            Func<string, NavigationParameters, Task> navigate);
    }
}
