// Stand-in for Prism's page navigation service: builds registered pages and moves between them on real Xamarin.Forms pages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Ioc;
using Xamarin.Forms;

namespace Prism.Navigation
{
    /// <summary>
    /// Bound to the page whose view model received it (or to none: then it works from the page on screen).
    /// Relative navigation pushes onto the page's NavigationPage, or opens a modal page where there is none,
    /// where modal navigation is asked for, for a NavigationPage and for a popup page. Absolute navigation
    /// ("/A/B") replaces the application's main page and closes everything that was open.
    /// </summary>
    internal sealed class PageNavigationService : INavigationService
    {
        private const string PopupPageTypeName = "Rg.Plugins.Popup.Pages.PopupPage";

        private readonly IContainerProvider _container;

        public PageNavigationService(IContainerProvider container)
        {
            _container = container;
            Page = NavigationContext.Current;
            _application = Application.Current;
        }

        public Page Page { get; }

        /// <summary>The application this service was made for: work left running by an earlier application never navigates in a later one.</summary>
        private readonly Application _application;

        private Application App => _application ?? Application.Current ?? throw new InvalidOperationException("There is no current Xamarin.Forms application.");

        private INavigation AppNavigation => App.MainPage?.Navigation;

        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            try
            {
                var segments = (name ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (segments.Length == 0)
                {
                    throw new ArgumentException("The navigation path names no page.", nameof(name));
                }

                var absolute = name.StartsWith("/", StringComparison.Ordinal);
                var current = absolute ? null : Page ?? OwnVisiblePage();
                for (var index = 0; index < segments.Length; index++)
                {
                    var firstStep = index == 0;
                    var segmentParameters = ParametersFor(segments[index], parameters);
                    var left = current == null ? OwnVisiblePage() : ShownPage(current);
                    if (firstStep && !await PageHooks.CanNavigateAsync(left, segmentParameters))
                    {
                        return new NavigationResult { Success = false };
                    }

                    var page = await CreatePageAsync(PageName(segments[index]), segmentParameters);
                    var shown = new List<(Page Page, NavigationParameters Parameters)> { (page, segmentParameters) };

                    // The segments after a NavigationPage fill its stack before it is shown.
                    if (page is NavigationPage navigationPage)
                    {
                        while (index + 1 < segments.Length && !OpensOnItsOwn(NavigationRegistry.GetPageType(PageName(segments[index + 1]))))
                        {
                            index++;
                            var childParameters = ParametersFor(segments[index], parameters);
                            var child = await CreatePageAsync(PageName(segments[index]), childParameters);
                            await navigationPage.PushAsync(child, false);
                            shown.Add((child, childParameters));
                        }
                    }

                    if (current == null)
                    {
                        await ReplaceMainPageAsync(page, left, segmentParameters);
                    }
                    else
                    {
                        await PresentAsync(current, page, firstStep ? useModalNavigation : null, animated);
                        PageHooks.OnNavigatedFrom(left, segmentParameters);
                    }

                    foreach (var entry in shown)
                    {
                        // A NavigationPage whose stack was filled here hands the hook to those pages one by one.
                        var pages = shown.Count > 1 && entry.Page is NavigationPage ? new[] { entry.Page } : PageHooks.ShownChain(entry.Page);
                        PageHooks.OnNavigatedTo(pages, entry.Parameters);
                    }

                    current = shown.Last().Page;
                }

                return new NavigationResult { Success = true };
            }
            catch (Exception exception)
            {
                return Failed($"navigation to '{name}'", exception);
            }
        }

        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            try
            {
                var page = Page ?? OwnVisiblePage();
                var backParameters = Copy(parameters);
                backParameters.Mode = NavigationMode.Back;
                if (page == null || !await PageHooks.CanNavigateAsync(page, backParameters))
                {
                    return new NavigationResult { Success = false };
                }

                List<Page> removed;
                Page leaving;
                if (useModalNavigation != true && !IsPopup(page.GetType())
                    && page.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1)
                {
                    leaving = navigationPage.CurrentPage;
                    removed = new List<Page> { leaving };
                    await navigationPage.PopAsync(animated);
                }
                else
                {
                    var modal = ModalRootOf(page);
                    if (modal == null || AppNavigation.ModalStack.LastOrDefault() != modal)
                    {
                        return new NavigationResult { Success = false };
                    }

                    leaving = ShownPage(modal);
                    removed = new List<Page> { modal };
                    await AppNavigation.PopModalAsync(animated);
                }

                PageHooks.OnNavigatedFrom(leaving, backParameters);
                PageHooks.OnNavigatedTo(OwnVisiblePage(), backParameters);
                PageHooks.Destroy(removed);
                return new NavigationResult { Success = true };
            }
            catch (Exception exception)
            {
                return Failed("going back", exception);
            }
        }

        /// <summary>The page on screen: the top modal (or the main page), then its selected tab and the top of its stack.</summary>
        internal static Page VisiblePage()
        {
            var root = Application.Current?.MainPage?.Navigation.ModalStack.LastOrDefault() ?? Application.Current?.MainPage;
            return root == null ? null : PageHooks.ShownChain(root).Last();
        }

        private Page OwnVisiblePage()
        {
            var root = AppNavigation?.ModalStack.LastOrDefault() ?? App.MainPage;
            return root == null ? null : PageHooks.ShownChain(root).Last();
        }

        internal static NavigationParameters Copy(INavigationParameters parameters)
        {
            var copy = new NavigationParameters();
            foreach (var entry in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
            {
                copy.Add(entry.Key, entry.Value);
            }

            return copy;
        }

        internal static INavigationResult Failed(string what, Exception exception)
        {
            Console.Error.WriteLine($"Prism: {what} failed: {exception}");
            return new NavigationResult { Success = false, Exception = exception };
        }

        private static string PageName(string segment)
        {
            var at = segment.IndexOf('?');
            return at < 0 ? segment : segment.Substring(0, at);
        }

        /// <summary>The segment's query pairs first, then the given parameters under keys the query doesn't use.</summary>
        private static NavigationParameters ParametersFor(string segment, INavigationParameters parameters)
        {
            var result = new NavigationParameters();
            var at = segment.IndexOf('?');
            if (at >= 0)
            {
                foreach (var entry in NavigationParameters.ParseQuery(segment.Substring(at + 1)))
                {
                    result.Add(entry.Key, entry.Value);
                }
            }

            var queryKeys = result.Select(e => e.Key).ToList();
            foreach (var entry in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
            {
                if (!queryKeys.Contains(entry.Key))
                {
                    result.Add(entry.Key, entry.Value);
                }
            }

            return result;
        }

        private async Task<Page> CreatePageAsync(string name, NavigationParameters parameters)
        {
            var page = (Page)_container.Resolve(NavigationRegistry.GetPageType(name));
            PageHooks.Prepare(page);
            await PageHooks.InitializeAsync(page, parameters);
            return page;
        }

        /// <summary>
        /// Prism's core navigation service has no popup case. Here, a page whose type or any base
        /// type has the full name in PopupPageTypeName is treated as a popup. PresentAsync always
        /// opens it modally, NavigateAsync keeps it out of a NavigationPage's stack, and
        /// GoBackAsync closes it with a modal pop.
        /// </summary>
        private static bool IsPopup(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                if (t.FullName == PopupPageTypeName)
                {
                    return true;
                }
            }

            return false;
        }

        private static bool OpensOnItsOwn(Type pageType) => typeof(NavigationPage).IsAssignableFrom(pageType) || IsPopup(pageType);

        private static Page ShownPage(Page page) => PageHooks.ShownChain(page).Last();

        private async Task PresentAsync(Page from, Page page, bool? useModalNavigation, bool animated)
        {
            var navigationPage = from as NavigationPage ?? from.Parent as NavigationPage;
            if (useModalNavigation == true || navigationPage == null || OpensOnItsOwn(page.GetType()) || page is TabbedPage)
            {
                // Popups are shown on the modal stack too, where the popup stand-in keeps them.
                await AppNavigation.PushModalAsync(page, animated);
            }
            else
            {
                await navigationPage.PushAsync(page, animated);
            }
        }

        private async Task ReplaceMainPageAsync(Page page, Page left, INavigationParameters parameters)
        {
            var application = App;
            var closed = new List<Page>();
            var navigation = AppNavigation;
            while (navigation != null && navigation.ModalStack.Count > 0)
            {
                closed.Add(navigation.ModalStack.Last());
                await navigation.PopModalAsync(false);
            }

            if (application.MainPage != null)
            {
                closed.Add(application.MainPage);
            }

            application.MainPage = page;
            PageHooks.OnNavigatedFrom(left, parameters);
            PageHooks.Destroy(closed);
        }

        private Page ModalRootOf(Page page)
        {
            var modals = AppNavigation?.ModalStack;
            for (Element element = page; element != null; element = element.Parent)
            {
                if (element is Page candidate && modals != null && modals.Contains(candidate))
                {
                    return candidate;
                }
            }

            return null;
        }
    }
}
