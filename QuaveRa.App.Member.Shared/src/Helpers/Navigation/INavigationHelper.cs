/*
 * Declares page navigation for one page. Its page context and services arrive through
 * SetDependencies and SetNavigationService rather than a constructor. The OnNavigate methods then
 * push a page, push a modal, go back, go back from a modal, go back to root or open an external
 * URL, and some overloads also take a user event type. AppendUtmCodes returns a UriBuilder for a
 * URL that carries UTM codes tied to the page title.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Helpers.Navigation
{
    public interface INavigationHelper
    {
        /// <summary>
        /// Takes the current page name, the class name, the UTM title and six services in a single
        /// call.
        /// </summary>
        void SetDependencies(
            string currentPage,
            string className,
            string utmTitle,
            IPageRedirectService pageRedirectService,
            ITabNavigationService tabNavigationService,
            IPopupMessageService popupMessageService,
            IUserEventService userEventService,
            IExternalBrowserLaunchService externalBrowserLaunchService,
            INavigationUrlHelper navigationUrlHelper);

        void SetNavigationService(INavigationService navigationService);

        Task OnNavigatedTo(string pageTitle, INavigationParameters parameters);

        Task OnNavigateRequest(string path, string pageTitle, NavigationParameters navParams = null);

        /// <summary>
        /// These overloads add a UserEventType and optional properties. The default for
        /// eventProperties is null, because UserEventProperties accepts a null default elsewhere
        /// and so is a reference type.
        /// </summary>
        Task OnNavigateRequest(string path, string pageTitle, UserEventType userEventType, UserEventProperties eventProperties = default, NavigationParameters navParams = null);

        Task<INavigationResult> OnNavigateBackRequest(NavigationParameters parameters = null);

        Task<INavigationResult> OnNavigateBackModalRequest(NavigationParameters parameters = null);

        Task<INavigationResult> OnNavigateBackToRootRequest(NavigationParameters parameters = null);

        Task OnNavigateExternalRequestAsync(string pageUrl, string pageTitle);

        Task OnNavigateModalRequest(string path, string pageTitle, NavigationParameters navParams = null);

        Task OnNavigateModalRequest(string path, string pageTitle, UserEventType userEventType, UserEventProperties eventProperties = default, NavigationParameters navParams = null);

        /// <summary>
        /// The type is written as global::System.UriBuilder because an enclosing namespace contains
        /// QuaveRa.App.Member.Shared.Helpers.System, and a bare System would resolve to that
        /// namespace first.
        /// </summary>
        global::System.UriBuilder AppendUtmCodes(string url, string pageTitle, NavigationParameters navParams = null);
    }
}
