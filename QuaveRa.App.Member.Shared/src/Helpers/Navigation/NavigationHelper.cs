/*
 * Routes one page's navigation requests to Prism's navigation service, a tab navigation service,
 * an embedded browser page or the external browser. Callers must run SetDependencies and
 * SetNavigationService before any request, since every path uses those fields without null checks.
 * An outgoing request turns its path into a PageNavigationStack: segments are split, redirects
 * resolved, and rooted or browser paths flagged. The stack travels in the parameters under
 * "navigationStack", and OnNavigatedTo on the arriving page reads it back and advances it, so a
 * multi-page deep link is walked one page at a time. Most navigation calls run with popup messages
 * disabled, and pending messages are shown afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QuaveRa.App.Member.Automation;
using QuaveRa.App.Member.Shared.Brand;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Services.UI;
using Prism.Common;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using QuaveRa.App.Member.Shared.Views.Training;
using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Models;


namespace QuaveRa.App.Member.Shared.Helpers.Navigation
{
    public class NavigationHelper : INavigationHelper
    {
        /// <summary>
        /// Query key whose mere presence, with or without a value, makes IsPageModal treat a stack
        /// entry as modal, e.g. "OfferPage?Modal".
        /// </summary>
        private const string Modal = "Modal";
        private readonly ISubTabPathHelper _subTabPathHelper;
        private IPageRedirectService _pageRedirectService;
        private INavigationService _navigationService;
        private ITabNavigationService _tabNavigationService;
        private IPopupMessageService _popupMessageService;
        private IUserEventService _userEventService;
        private IExternalBrowserLaunchService _externalBrowserLaunchService;
        private INavigationUrlHelper _navigationUrlHelper;
        /// <summary>
        /// Compared with "TabRoot" and checked against tab pages and the navigation stack in
        /// OnNavigatedTo.
        /// </summary>
        private string _currentPage;
        /// <summary>
        /// OnNavigateBackToRootRequest strips "ViewModel" from this to get the page name.
        /// </summary>
        private string _className;
        /// <summary>
        /// Preferred over the page title for utm_content in AppendUtmCodes.
        /// </summary>
        private string _utmTitle;

        public NavigationHelper(ISubTabPathHelper subTabPathHelper)
        {
            _subTabPathHelper = subTabPathHelper;
        }

        /// <summary>
        /// Stores the page identity and collaborators; until it runs, every navigation method fails
        /// on null fields.
        /// </summary>
        public void SetDependencies(string currentPage,
            string className,
            string utmTitle,
            IPageRedirectService pageRedirectService,
            ITabNavigationService tabNavigationService,
            IPopupMessageService popupMessageService,
            IUserEventService userEventService,
            IExternalBrowserLaunchService externalBrowserLaunchService,
            INavigationUrlHelper navigationUrlHelper)
        {
            _currentPage = currentPage;
            _className = className;
            _utmTitle = utmTitle;
            _pageRedirectService = pageRedirectService;
            _tabNavigationService = tabNavigationService;
            _popupMessageService = popupMessageService;
            _userEventService = userEventService;
            _externalBrowserLaunchService = externalBrowserLaunchService;
            _navigationUrlHelper = navigationUrlHelper;
        }

        public void SetNavigationService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Runs when this page is reached and decides whether a pending navigation continues,
        /// checked in this order: the back-to-tab-root flag, autoNavigate, AutoBack, then stepping
        /// a navigation stack. Null parameters mean nothing to continue.
        /// </summary>
        public async global::System.Threading.Tasks.Task OnNavigatedTo(string pageTitle, INavigationParameters parameters)
        {
            if (parameters == null)
            {
                return;
            }

            if (parameters.ContainsKey("navigateBackToRootOfATab"))
            {
                // Not a tab page, so go back, passing the same parameters on so that a page below
                // which uses this helper repeats the check, unwinding until a tab page is reached.
                if (!_tabNavigationService.IsTabPage(_currentPage))
                {
                    await OnNavigateBackRequest(parameters as NavigationParameters);
                    return;
                }
                // On a tab page the flag is dropped from a copy so it cannot trigger another
                // unwind.
                parameters = RemoveParameter("navigateBackToRootOfATab", parameters);
            }

            // "TabRoot" never auto-navigates or auto-backs, and falls through to the stack
            // handling instead.
            if (parameters.ContainsKey("autoNavigate") && _currentPage != "TabRoot")
            {
                var autoNavigateArgs = parameters.GetValue<AutoNavigateArgs>("autoNavigate");
                await AutoNavigateAsync(autoNavigateArgs, pageTitle);
            }
            else if (parameters.TryGetValue("AutoBack", out bool autoBack) && autoBack && _currentPage != "TabRoot")
            {
                await OnNavigateBackRequest();
            }
            else if (HasNavigationStackParameter(parameters, out PageNavigationStack navStack, "navigationStack") 
                     && IsCurrentPageNonBrowserPage(navStack))
            {
                // This page is the stack's current entry, either directly or through its sub-tab
                // path, so step the stack forward; when no entry is left the deep link is
                // finished.
                if (IsPageCurrentPageInNavigationStack(_currentPage, navStack))
                {
                    if (navStack.MoveNextPage())
                    {
                        // TabRoot advances the stack but does not navigate itself.
                        if (_currentPage != "TabRoot")
                        {
                            await NavigateCurrentPage(parameters, navStack);
                        }
                    }
                    else
                    {
                        _tabNavigationService.OnFinishDeepLinkNavigation();
                    }
                }
                else if (IsCurrentPageInNavigationStack(navStack, _currentPage))
                {
                    // This page appears elsewhere in the stack, so navigate to the current entry
                    // without advancing.
                    await NavigateCurrentPage(parameters, navStack);
                }
                else if (_tabNavigationService.CanNavigate(navStack.CurrentPage))
                {
                    // The current entry belongs to a tab, so the tab service takes over the rest
                    // of the stack.
                    await _tabNavigationService.NavigateAsync(navStack, _navigationService, parameters as NavigationParameters);
                }
                else
                {
                    // Nothing here can handle the entry, so the deep link is ended instead of
                    // stalling.
                    _tabNavigationService.OnFinishDeepLinkNavigation();
                }
            }
        }

        /// <summary>
        /// Starts a navigation, reusing a stack passed in the parameters or building one from the
        /// path. For example, "/HomePage/DetailsPage?id=3" gives the rooted pages "/HomePage" and
        /// "DetailsPage" with id=3 as query parameters. From then on the stack's current entry
        /// replaces the path.
        /// </summary>
        public async global::System.Threading.Tasks.Task OnNavigateRequest(string path, string pageTitle, NavigationParameters navParams = null)
        {
            PageNavigationStack navigationStack = null;
            navParams?.TryGetValue("navigationStack", out navigationStack);
            navigationStack = navigationStack ?? CreateNavigationStack(path);

            // A null path, or a stack with no current page, ends the request without navigating.
            if (navigationStack?.CurrentPage == null)
            {
                return;
            }
            
            path = navigationStack.CurrentPage;          
            navParams = navParams.EnsureNotNull();

            // The stack and its query parameters are added only once, so a stack carried over from
            // an earlier page keeps the parameters it already has.
            if (!navParams.ContainsKey("navigationStack"))
            {
                navParams.Add("navigationStack", navigationStack);
                navParams.Append(navigationStack.QueryParams);
            }

            // Browser stacks open the embedded browser, tab pages go through the tab service,
            // rooted paths go to Prism as they are, and relative ones go through
            // NavigateCurrentPage, which may open the page modally.
            if (navigationStack.IsBrowserNavigation)
            {
                await OnNavigateBrowserEmbeddedInternalAsync(path, pageTitle, navParams);
            }
            else if (_tabNavigationService.CanNavigate(path))
            {
                await ProtectAgainstPopupMessages(_tabNavigationService.NavigateAsync(path, _navigationService, navParams));
            }
            else
            {
                if (navigationStack.IsRootedNavigation)
                {
                    await ProtectAgainstPopupMessages(_navigationService.NavigateAsync(path, navParams));
                }
                else
                {
                    await ProtectAgainstPopupMessages(NavigateCurrentPage(navParams, navigationStack));
                }
            }
        }

        /// <summary>
        /// Posts the user event first, then navigates, with popup messages disabled across both
        /// steps.
        /// </summary>
        public async global::System.Threading.Tasks.Task OnNavigateRequest(string path, string pageTitle, UserEventType userEventType, UserEventProperties eventProperties = null, NavigationParameters navParams = null)
        {
            DisablePopupMessages();
            try
            { 
                _userEventService.PostEvent(userEventType, eventProperties);
                await OnNavigateRequest(path, pageTitle, navParams);
            }
            finally
            {
                EnablePopupMessages();
            }
        }

        /// <summary>
        /// A null argument becomes an empty parameter set before going back.
        /// </summary>
        public Task<INavigationResult> OnNavigateBackRequest(NavigationParameters parameters = null)
        {
            parameters = parameters ?? new NavigationParameters();
            return ProtectAgainstPopupMessages(_navigationService.GoBackAsync(parameters));
        }

        public Task<INavigationResult> OnNavigateBackModalRequest(NavigationParameters parameters = null)
        {
            parameters = parameters ?? new NavigationParameters();
            return ProtectAgainstPopupMessages(_navigationService.GoBackAsync(parameters, useModalNavigation: true));
        }

        /// <summary>
        /// The page name is the class name without "ViewModel", e.g. "HomeTabViewModel" gives
        /// "HomeTab"; a page that is not a tab page reports success without navigating.
        /// </summary>
        public async Task<INavigationResult> OnNavigateBackToRootRequest(NavigationParameters parameters = null)
        {
            var currentPageName = _className.Replace("ViewModel", "");

            if (_tabNavigationService.IsTabPage(currentPageName))
            {
                return await ProtectAgainstPopupMessages(_tabNavigationService.GoBackTooRootPageAsync(currentPageName, _navigationService, parameters));
            }
            return new NavigationResult { Success = true };
        }

        /// <summary>
        /// Opens the URL outside the app with UTM codes added; with no parameters, no campaign or
        /// content override applies.
        /// </summary>
        public async global::System.Threading.Tasks.Task OnNavigateExternalRequestAsync(string pageUrl, string pageTitle)
        {
            var builder = AppendUtmCodes(pageUrl, pageTitle);
            await ProtectAgainstPopupMessages(_externalBrowserLaunchService.OpenUriAsync(builder.Uri));
        }

        public async global::System.Threading.Tasks.Task OnNavigateModalRequest(string path, string pageTitle, NavigationParameters navParams = null)
        {
            navParams = navParams ?? new NavigationParameters();

            // Any path beginning with "http" (https included) opens the embedded browser rather
            // than a Prism page.
            if (path.StartsWith("http"))
            {
                await OnNavigateBrowserEmbeddedInternalAsync(path, pageTitle, navParams);
            }
            else
            {
                await ProtectAgainstPopupMessages(_navigationService.NavigateAsync(path, navParams, useModalNavigation: true));
            }
        }

        public async global::System.Threading.Tasks.Task OnNavigateModalRequest(string path, string pageTitle, UserEventType userEventType, UserEventProperties eventProperties = null, NavigationParameters navParams = null)
        {
            DisablePopupMessages();
            try
            {
                _userEventService.PostEvent(userEventType, eventProperties);
                await OnNavigateModalRequest(path, pageTitle, navParams);
            }
            finally
            {
                EnablePopupMessages();
            }
        }

        /// <summary>
        /// Adds tracking codes to the URL's query while keeping its other entries. Source and
        /// medium are always overwritten. utm_content falls back from the override to the encoded
        /// _utmTitle, then the encoded page title, then "Unknown". utm_campaign falls back from the
        /// override to a campaign already in the URL, then to one built from the path, e.g.
        /// "/Offers/Summer" gives "offers_summer_cta".
        /// </summary>
        public UriBuilder AppendUtmCodes(string url, string pageTitle, NavigationParameters navParams = null)
        {
            var builder = new UriBuilder(url);

            string utmCampaign = null;
            string utmContentOverride = null;
            navParams?.TryGetValue("utmCampaign", out utmCampaign);
            navParams?.TryGetValue("utmContentOverride", out utmContentOverride);

            var query = global::System.Web.HttpUtility.ParseQueryString(builder.Query);
            query["utm_source"] = "QuaveRa_App";
            query["utm_medium"] = "app_redirect";
            query["utm_content"] = utmContentOverride ?? global::System.Web.HttpUtility.UrlEncode(_utmTitle) ?? global::System.Web.HttpUtility.UrlEncode(pageTitle) ?? "Unknown";
            query["utm_campaign"] = utmCampaign ?? query["utm_campaign"] ?? builder.Uri.LocalPath.Trim('/').Replace("/", "_").ToLower() + "_cta";

            builder.Query = query.ToString();
            return builder;
        }

        /// <summary>
        /// True when the page's sub-tab path equals the current entry exactly, query included.
        /// Otherwise the entry's path, without its leading slash and query, is compared with the
        /// page name by a culture-invariant comparison. A leading "PgNavigationPage" segment is
        /// skipped, so "/PgNavigationPage/HomePage?x=1" matches "HomePage".
        /// </summary>
        private bool IsPageCurrentPageInNavigationStack(string page, PageNavigationStack navigationStack)
        {
            var subTabPath = _subTabPathHelper.GetSubTabPath(page);

            if (!string.IsNullOrEmpty(subTabPath) && subTabPath == navigationStack.CurrentPage)
            {
                return true;
            }

            var path = _navigationUrlHelper.PathWithoutRoot(navigationStack.CurrentPage);
            var pathWithoutQueryParameters = _navigationUrlHelper.UrlExtractPathWithoutQueryParameters(path);
            var pathComponents = _navigationUrlHelper.SplitPath(pathWithoutQueryParameters).ToArray();
            if (IsPageNavigationPage(pathComponents.FirstOrDefault()))
            {
                // Takes the second segment, the page wrapped by the navigation page.
                pathWithoutQueryParameters = pathComponents[1];
            }

            return pathWithoutQueryParameters.Equals(page, StringComparison.InvariantCulture);
        }

        private bool IsPageModal(string pageName)
        {
            // The extraction fails only for a null name, which is treated as not modal.
            if (_navigationUrlHelper.UrlExtractPathAndQueryParameters(pageName, out var path, out var queryParameters))
            {
                return queryParameters.ContainsKey(Modal);
            }

            return false;
        }

        private bool IsPageNavigationPage(string path)
        {
            // Leading slashes are ignored, so "/PgNavigationPage" matches too; a null path gives
            // false.
            return _navigationUrlHelper.PathWithoutRoot(path)?.Equals("PgNavigationPage", StringComparison.InvariantCulture) ?? false;
        }

        /// <summary>
        /// Builds the stack for a path; null gives null.
        /// </summary>
        private PageNavigationStack CreateNavigationStack(string path)
        {
            if (path == null)
            {
                return null;
            }
            // A path starting with "http" (https included) becomes a single-entry browser stack,
            // with the query left inside the URL.
            if (path.StartsWith(Uri.UriSchemeHttp))
            {
                var browserNavigationStack = new PageNavigationStack()
                {
                    IsBrowserNavigation = true,
                    Pages = new List<string>() { path },
                    QueryParams  = null
                };
                
                browserNavigationStack.Reset();
                return browserNavigationStack;
            }

            _navigationUrlHelper.UrlExtractPathAndQueryParameters(path, out var pathWithoutQueryParameters, out var queryParams);

            var navigationStack = new PageNavigationStack
            {
                Pages = SplitPages(pathWithoutQueryParameters),
                IsRootedNavigation = _navigationUrlHelper.IsPathRooted(path),
                QueryParams = queryParams,
            };

            if (navigationStack.IsRootedNavigation)
            {
                // SplitPath drops the leading slash, so the first entry gets it back to keep the
                // navigation rooted.
                navigationStack.Pages[0] = _navigationUrlHelper.MakeRootPath(navigationStack.Pages[0]);
            }
            navigationStack.Reset();

            return navigationStack;
        }

        /// <summary>
        /// Splits a path into stack entries. "PgNavigationPage" is merged with the page after it,
        /// so "PgNavigationPage/Home/Details" gives "PgNavigationPage/Home" and "Details". Each
        /// segment goes through redirect resolution, and a changed result is split again
        /// recursively, so one segment can expand into several pages; redirects must not form a
        /// cycle or the recursion never ends.
        /// </summary>
        private List<string> SplitPages(string page)
        {
            List<string> pages = new List<string>();

            var rawPages = _navigationUrlHelper.SplitPath(page).ToList();
            if (IsPageNavigationPage(rawPages.FirstOrDefault()))
            {
                rawPages[0] = _navigationUrlHelper.Combine(rawPages[0], rawPages[1]);
                rawPages.RemoveAt(1);
            }

            foreach (var rawPage in rawPages)
            {
                var resolvedPage = _pageRedirectService.ResolveRedirect(rawPage);

                if (resolvedPage != rawPage)
                {
                    var resolvedPages = SplitPages(resolvedPage);
                    pages.AddRange(resolvedPages);
                }
                else
                {
                    pages.Add(resolvedPage);
                }
            }

            return pages;
        }

        /// <summary>
        /// Exact membership test of the page name or its sub-tab path; entries that carry a query
        /// string match only when the text is identical.
        /// </summary>
        private bool IsCurrentPageInNavigationStack(PageNavigationStack navStack, string currentPage)
        {
            var subTabPath = _subTabPathHelper.GetSubTabPath(currentPage); 
            if (navStack.Pages != null)
            {
                return navStack.Pages.Contains(currentPage) || (!string.IsNullOrEmpty(subTabPath) && navStack.Pages.Contains(subTabPath));
            }
            return false;
        }

        private static bool HasNavigationStackParameter(IParameters navParams, out PageNavigationStack navStack, string navigationStack)
        {
            return navParams.TryGetValue(navigationStack, out navStack);
        }

        /// <summary>
        /// Browser stacks and stacks with no current page are not stepped by OnNavigatedTo.
        /// </summary>
        private static bool IsCurrentPageNonBrowserPage(PageNavigationStack navStack)
        {
            return !navStack.IsBrowserNavigation && navStack.CurrentPage != null;
        }

        /// <summary>
        /// Opens BrowserPage with the UTM-tagged URL. The close button shows only for modal
        /// display, and sharing is always off.
        /// </summary>
        private async global::System.Threading.Tasks.Task OnNavigateBrowserEmbeddedInternalAsync(string url, string pageTitle, NavigationParameters parameters = null, bool isModal = true)
        {
            var builder = AppendUtmCodes(url, pageTitle, parameters);

            parameters = parameters ?? new NavigationParameters();
            parameters.Add("url", builder.Uri.AbsoluteUri);
            parameters.Add("showShare", false);
            parameters.Add("showClose", isModal);

            if (isModal)
            {
                // A value the caller supplied is kept rather than overwritten.
                if (!parameters.ContainsKey("hideBackButtonOnFirstWebpage"))
                {
                    parameters.Add("hideBackButtonOnFirstWebpage", true);
                }
                await ProtectAgainstPopupMessages(_navigationService.NavigateAsync("BrowserPage", parameters, useModalNavigation: true, animated: true));
            }
            else
            {
                await ProtectAgainstPopupMessages(_navigationService.NavigateAsync("BrowserPage", parameters));
            }
        }

        /// <summary>
        /// Copies every entry except the given key into a new set and leaves the original
        /// untouched.
        /// </summary>
        private NavigationParameters RemoveParameter(string keyToRemove, INavigationParameters parameters)
        {
            var result = new NavigationParameters();
            foreach (var kvp in parameters.Where(kvp => kvp.Key != keyToRemove))
            {
                result.Add(kvp.Key, kvp.Value);
            }
            return result;
        }

        /// <summary>
        /// Merges the stack's query parameters with the caller's, with query values winning on
        /// duplicate keys. "navigationStack", "Tab" and "selectedTab" are dropped. For example,
        /// query {id=3} and parameters {id=9, from=x, navigationStack} give {id=3, from=x}.
        /// </summary>
        private Prism.Navigation.NavigationParameters GetNavigationParameters(QueryParameters queryParameters, INavigationParameters parameters)
        {
            // Null query parameters, or empty ones together with no caller parameters, give an
            // empty set.
            if (queryParameters == null || !queryParameters.Values.Any() && !(parameters?.Any() ?? false))
            {
                return new Prism.Navigation.NavigationParameters();
            }

            var navigationParameters = new Prism.Navigation.NavigationParameters();
            foreach (var p in queryParameters)
            {
                navigationParameters.Add(p.Key, p.Value);
            }
            foreach (var p in parameters.Where(x => x.Key != "navigationStack" && x.Key != "Tab" && x.Key != "selectedTab"))
            {
                if (!navigationParameters.ContainsKey(p.Key))
                {
                    navigationParameters.Add(p.Key, p.Value);
                }
            }

            return navigationParameters;
        }

        /// <summary>
        /// Modal entries get the merged parameters, which leave out the stack, so the deep link
        /// stops at a modal page. Other entries get the caller's parameters unchanged, stack
        /// included, so the next page continues the walk.
        /// </summary>
        private Task NavigateCurrentPage(INavigationParameters parameters, PageNavigationStack navStack)
        {
            return this.IsPageModal(navStack.CurrentPage)
                ? _navigationService.NavigateAsync(navStack.CurrentPage, GetNavigationParameters(navStack.QueryParams, parameters), useModalNavigation:true, animated:true)
                : _navigationService.NavigateAsync(navStack.CurrentPage, parameters);
        }

        private async Task AutoNavigateAsync(AutoNavigateArgs autoNavigateArgs, string pageTitle)
        {
            if (autoNavigateArgs.NavigateModal)
            {
                await this.OnNavigateModalRequest(autoNavigateArgs.Path, pageTitle, autoNavigateArgs.NavParameters as NavigationParameters);
            }
            else
            {
                await this.OnNavigateRequest(autoNavigateArgs.Path, pageTitle, autoNavigateArgs.NavParameters as NavigationParameters);
            }
        }

        /// <summary>
        /// The finally block re-enables popups even when the navigation throws.
        /// </summary>
        private async global::System.Threading.Tasks.Task ProtectAgainstPopupMessages(global::System.Threading.Tasks.Task execute)
        {
            DisablePopupMessages();
            try
            {
                await execute;
            }
            finally
            {
                EnablePopupMessages();
            }
        }

        private async global::System.Threading.Tasks.Task<T> ProtectAgainstPopupMessages<T>(global::System.Threading.Tasks.Task<T> execute)
        {
            DisablePopupMessages();
            try
            {
                return await execute;
            }
            finally
            {
                EnablePopupMessages();
            }
        }

        private void DisablePopupMessages()
        {
            _popupMessageService.Disable();
        }

        private void EnablePopupMessages()
        {
            // IsEnabled is checked after Enable because the service may still report disabled, in
            // which case pending messages stay queued.
            _popupMessageService.Enable();

            if (_popupMessageService.IsEnabled)
            {
                _popupMessageService.ShowPendingMessages();
            }
        }
    }
}
