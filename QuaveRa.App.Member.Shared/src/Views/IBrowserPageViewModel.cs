/*
 * Contract for an in-app browser view model: initial and current URLs, an auth token and its URL,
 * share and close toggles, loading and busy state, and navigation calls.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views
{
    public interface IBrowserPageViewModel
    {
        string WebSiteAuthTokenUrl { get; }

        string AuthToken { get; }

        bool ShowShare { get; set; }

        string CurrentUrl { get; set; }

        ICommand SocialShare { get; set; }

        bool IsLoading { get; set; }

        string InitialUrl { get; set; }
        
        /// <summary>
        /// Held beside InitialUrl so both forms of the start address are available.
        /// </summary>
        string InitialUrlWithoutUtmCodes { get; set; }

        bool ShowClose { get; set; }

        bool IsBusy { get; set; }

        Task NavigateToExternalBrowserAsync(string url);

        Task NavigateAsync(string path);

        Task NavigateBackAsync(INavigationParameters parameters);
    }
}
