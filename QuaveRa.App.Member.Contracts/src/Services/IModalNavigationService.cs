/*
 * Wraps modal navigation, with both calls going through a supplied Prism navigation service and
 * parameters; only going back returns a navigation result.
 */
using Prism.Navigation;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IModalNavigationService
    {
        Task NavigateAsync(string pageName, INavigationService navigationService, NavigationParameters navParams);

        Task<INavigationResult> GoBackAsync(INavigationService navigationService, NavigationParameters navParams);
    }
}
