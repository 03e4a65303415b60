/*
 * Makes a path the root page, with navigation parameters that default to null, and offers a hook
 * for when the app resumes.
 */
using Prism.Navigation;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IResetRootNavigationService
    {
        Task<INavigationResult> SetAsRootPageAsync(string path, INavigationService navigationService, NavigationParameters navParams = null);

        Task OnAppResumeAsync();
    }
}
