// Stand-in for Prism's navigation contracts: the service, its result, and the hooks pages and view models implement.
using System;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// "Name", "A/B" (relative to this service's page) or "/A/B" (new root); each segment may carry a
        /// query ("Page?Tab=x") whose pairs are added to the parameters that page receives.
        /// </summary>
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        /// <summary>Success is false when there is nothing to close or the page refused to be left.</summary>
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
    }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }

    /// <summary>Called once on a new page (and its view model) before it is shown.</summary>
    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    /// <summary>Awaited once on a new page (and its view model) before it is shown.</summary>
    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }

    public interface INavigatedAware
    {
        /// <summary>The page is left: another page opens above it, or it is closed.</summary>
        void OnNavigatedFrom(INavigationParameters parameters);

        /// <summary>The page is shown: newly opened, or again after the page above it was closed.</summary>
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    /// <summary>Asked before its page is left; false keeps the page.</summary>
    public interface IConfirmNavigation
    {
        bool CanNavigate(INavigationParameters parameters);
    }

    /// <summary>Asked before its page is left; false keeps the page.</summary>
    public interface IConfirmNavigationAsync
    {
        Task<bool> CanNavigateAsync(INavigationParameters parameters);
    }

    /// <summary>Called when its page is removed for good.</summary>
    public interface IDestructible
    {
        void Destroy();
    }

    /// <summary>
    /// Implemented by a NavigationPage. True asks that its stack be cleared when it is navigated to again; this
    /// stand-in never reuses a NavigationPage, so its stack is never cleared.
    /// </summary>
    public interface INavigationPageOptions
    {
        bool ClearNavigationStackOnNavigation { get; }
    }
}

namespace Prism.AppModel
{
    /// <summary>Follows its page's Appearing and Disappearing.</summary>
    public interface IPageLifecycleAware
    {
        void OnAppearing();
        void OnDisappearing();
    }
}
