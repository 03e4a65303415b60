/*
 * Declares selecting a tab by name on a passed-in Prism INavigationService, with optional
 * parameters, returning the navigation result.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Services.Navigation;

namespace QuaveRa.App.Member.Shared.Helpers.Navigation
{
    public interface INavigationServiceTabHelper
    {
        Task<INavigationResult> SelectTabAsync(INavigationService navigationService, string name, INavigationParameters parameters = null);
    }
}
