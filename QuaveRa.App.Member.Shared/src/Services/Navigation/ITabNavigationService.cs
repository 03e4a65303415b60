/*
 * Tab-aware navigation over Prism. Callers pass their own INavigationService and parameters and
 * navigate either by a path string or by a PageNavigationStack. Tab-page checks use either a page
 * name or a view model Type; the Type form returns the tab page through an out parameter.
 */
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Services.Navigation
{
    public interface ITabNavigationService
    {
        void OnFinishDeepLinkNavigation();

        bool CanNavigate(string path);

        Task NavigateAsync(string path, INavigationService navigationService, NavigationParameters navParams);

        Task NavigateAsync(PageNavigationStack navStack, INavigationService navigationService, NavigationParameters navParams);

        bool IsTabPage(string currentPageName);

        bool IsOnTabPage(Type currentViewModel, out string tabPage);

        Task<INavigationResult> GoBackTooRootPageAsync(string currentPageName, INavigationService navigationService, NavigationParameters navParams);
    }
}
