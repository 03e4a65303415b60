/*
 * Describes a browser page view model with a get-only auth token and its site URL, settable URL,
 * loading, busy, close and share state, and a share command. It also has calls to open an external
 * browser, navigate to a path, or go back with parameters.
 */
using Prism.Navigation;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.ViewModels
{
    public interface IBrowserPageViewModel
    {
        string WebSiteAuthTokenUrl { get; }

        string AuthToken { get; }

        bool ShowShare { get; set; }

        string ShareUrl { get; set; }

        System.Windows.Input.ICommand SocialShare { get; set; }

        bool IsLoading { get; set; }

        string Url { get; set; }

        bool ShowClose { get; set; }

        bool IsBusy { get; set; }

        Task NavigateToExternalBrowserAsync(string url);

        Task NavigateAsync(string path);

        Task NavigateBackAsync(INavigationParameters parameters);
    }
}
