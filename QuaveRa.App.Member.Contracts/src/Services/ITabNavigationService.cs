/*
 * Routes tab navigation: it tests whether a path can be navigated to and whether a page name is a
 * tab page, navigates with a root-reset service supplied, and goes back to a root page.
 * OnFinishDeepLinkNavigation is a synchronous signal that deep-link navigation has ended.
 */
using Prism.Navigation;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface ITabNavigationService
    {
        void OnFinishDeepLinkNavigation();

        bool CanNavigate(string path);

        Task NavigateAsync(
            string path,
            IResetRootNavigationService resetRootNavigationService,
            INavigationService navigationService,
            NavigationParameters navParams);

        bool IsTabPage(string currentPageName);

        Task<INavigationResult> GoBackTooRootPageAsync(
            string currentPageName,
            INavigationService navigationService,
            NavigationParameters navParams);
    }
}
