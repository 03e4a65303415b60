using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Models;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.CurrentPage;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Services.Navigation
{
    /// <summary>
    /// Navigates to the pages that are tabs of TabRoot. When TabRoot is not the main page it
    /// becomes the root first; the pages shown modally over it close, the tab they covered active
    /// again; then the tab is selected, or, when it is already selected, the tab's view model is
    /// handed the parameters through DeepLinkToTabEvent.
    /// </summary>
    public class TabNavigationService : ITabNavigationService
    {
        private const string TabRootPath = "/TabRoot";
        private const string NavigationStackKey = "navigationStack";
        private const string TabKey = "Tab";
        private const string SelectedTabKey = "selectedTab";

        /// <summary>
        /// The pages TabRootViewModel builds the tabs from.
        /// </summary>
        private static readonly HashSet<string> TabPages = new HashSet<string>
        {
            "HomeTabPage",
            "BookingsTabPage",
            "TrainingTabPage",
            "SessionsTabPage",
            "MemberAccountPage"
        };

        private readonly INavigationServiceTabHelper _navigationServiceTabHelper;
        private readonly ICurrentPageLocator _currentPageLocator;
        private readonly INavigationUrlHelper _navigationUrlHelper;
        private readonly IEventAggregator _eventAggregator;

        public TabNavigationService(
            INavigationServiceTabHelper navigationServiceTabHelper,
            ICurrentPageLocator currentPageLocator,
            INavigationUrlHelper navigationUrlHelper,
            IEventAggregator eventAggregator)
        {
            _navigationServiceTabHelper = navigationServiceTabHelper;
            _currentPageLocator = currentPageLocator;
            _navigationUrlHelper = navigationUrlHelper;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Nothing is held between the steps of a deep link, so there is nothing to release.
        /// </summary>
        public void OnFinishDeepLinkNavigation()
        {
        }

        public bool CanNavigate(string path) => IsTabPage(TabPageOf(path));

        public Task NavigateAsync(string path, INavigationService navigationService, NavigationParameters navParams)
            => NavigateToTabAsync(TabPageOf(path), _navigationUrlHelper.IsPathRooted(path), navigationService, navParams);

        public Task NavigateAsync(PageNavigationStack navStack, INavigationService navigationService, NavigationParameters navParams)
            => NavigateToTabAsync(TabPageOf(navStack.CurrentPage), false, navigationService, navParams);

        public bool IsTabPage(string currentPageName) => currentPageName != null && TabPages.Contains(currentPageName);

        public bool IsOnTabPage(Type currentViewModel, out string tabPage)
        {
            tabPage = currentViewModel.Name.Replace("ViewModel", string.Empty);
            return IsTabPage(tabPage);
        }

        /// <summary>
        /// Closes the pages above the tab's first page one at a time, so each gets its navigation
        /// hooks; the step that finds nothing left to close ends it.
        /// </summary>
        public async Task<INavigationResult> GoBackTooRootPageAsync(string currentPageName, INavigationService navigationService, NavigationParameters navParams)
        {
            INavigationResult result;
            var closed = 0;
            do
            {
                result = await navigationService.GoBackAsync(navParams);
                closed += result.Success ? 1 : 0;
            }
            while (result.Success);

            // As Prism's go-back-to-root, the tab's first page is told it was navigated to even when
            // nothing was above it, so a tab the user taps loads its content.
            if (closed == 0 && result.Exception == null)
            {
                var root = (Application.Current?.MainPage as TabbedPage)?.Children.Select(tab => (tab as NavigationPage)?.RootPage ?? tab)
                    .FirstOrDefault(page => page.GetType().Name == currentPageName);
                (root?.BindingContext as INavigatedAware)?.OnNavigatedTo(navParams ?? new NavigationParameters());
            }

            return new NavigationResult { Success = result.Exception == null, Exception = result.Exception };
        }

        /// <summary>
        /// A rooted path ("/HomeTabPage") rebuilds TabRoot even when it is on screen, so the tabs
        /// start again from their first pages.
        /// </summary>
        private async Task NavigateToTabAsync(string tabPage, bool rebuild, INavigationService navigationService, NavigationParameters navParams)
        {
            navParams = navParams ?? new NavigationParameters();

            var rebuilt = rebuild || !_currentPageLocator.IsTabbedPageTheMainPage();
            if (rebuilt)
            {
                // TabRoot and the tab it opens on get the parameters without the deep link; the
                // deep link goes once, below, to the tab it names.
                var rootParams = new NavigationParameters();
                foreach (var parameter in navParams.Where(p => p.Key != NavigationStackKey && p.Key != TabKey))
                {
                    rootParams.Add(parameter.Key, parameter.Value);
                }

                rootParams.Add(SelectedTabKey, tabPage);
                var result = await navigationService.NavigateAsync(TabRootPath, rootParams);
                if (!result.Success)
                {
                    if (result.Exception != null)
                    {
                        throw result.Exception;
                    }

                    return;
                }
            }

            // The pages shown modally over TabRoot close first (with any popup above them), so the
            // tab ends on screen, active again as a page uncovered by going back is.
            var navigation = Application.Current?.MainPage?.Navigation;
            if (navigation?.ModalStack.Any(page => !(page is PopupPage)) == true)
            {
                while (navigation.ModalStack.Any(page => !(page is PopupPage)))
                {
                    await navigation.PopModalAsync(false);
                }

                var shownTab = (Application.Current.MainPage as TabbedPage)?.CurrentPage;
                if (((shownTab as NavigationPage)?.CurrentPage ?? shownTab)?.BindingContext is Prism.IActiveAware uncovered)
                {
                    uncovered.IsActive = true;
                }
            }

            if (IsSelectedTab(tabPage))
            {
                // The tab's pages above its root are closed first, so the tab page is on screen
                // (and active) when it is handed the parameters.
                if ((Application.Current?.MainPage as TabbedPage)?.CurrentPage is NavigationPage tab && tab.Navigation.NavigationStack.Count > 1)
                {
                    await tab.PopToRootAsync(false);
                }

                // A tab that TabRoot has just opened on was navigated to already: it is handed the deep link only
                // where the link goes on from it (to a sub tab or to pages after it).
                if (!rebuilt || navParams.ContainsKey(TabKey)
                    || (navParams.TryGetValue(NavigationStackKey, out PageNavigationStack stack) && TabPageOf(stack.Pages.LastOrDefault()) != tabPage))
                {
                    _eventAggregator.GetEvent<DeepLinkToTabEvent>().Publish(navParams);
                }
            }
            else
            {
                var result = await _navigationServiceTabHelper.SelectTabAsync(navigationService, tabPage, navParams);
                if (!result.Success && result.Exception != null)
                {
                    throw result.Exception;
                }
            }
        }

        /// <summary>
        /// "PgNavigationPage/HomeTabPage?Tab=x" and "/HomeTabPage" both name "HomeTabPage".
        /// </summary>
        private string TabPageOf(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            var components = _navigationUrlHelper.SplitPath(_navigationUrlHelper.UrlExtractPathWithoutQueryParameters(path)).ToList();
            var page = components.FirstOrDefault(c => c != "PgNavigationPage");
            return page;
        }

        private static bool IsSelectedTab(string tabPage)
        {
            var selected = (Application.Current?.MainPage as TabbedPage)?.CurrentPage;
            var root = (selected as NavigationPage)?.RootPage ?? selected;
            return root?.GetType().Name == tabPage;
        }
    }
}
