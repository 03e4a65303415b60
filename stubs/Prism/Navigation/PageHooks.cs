// Stand-in for Prism's page utilities: calls the navigation hooks on pages and their view models, and tracks the selected tab and the top of navigation pages.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.AppModel;
using Xamarin.Forms;

namespace Prism.Navigation
{
    internal static class PageHooks
    {
        /// <summary>The page, then the pages it shows: the selected tab, the top of a navigation stack.</summary>
        public static IEnumerable<Page> ShownChain(Page page)
        {
            while (page != null)
            {
                yield return page;
                page = page is NavigationPage navigationPage ? navigationPage.CurrentPage
                    : page is TabbedPage tabbedPage ? tabbedPage.CurrentPage
                    : null;
            }
        }

        /// <summary>The page and every page it holds: its navigation stack, its tabs.</summary>
        public static IEnumerable<Page> Tree(Page page)
        {
            yield return page;
            IEnumerable<Page> children = page is NavigationPage navigationPage ? navigationPage.Navigation.NavigationStack
                : page is TabbedPage tabbedPage ? tabbedPage.Children
                : Enumerable.Empty<Page>();
            foreach (var child in children.ToList())
            {
                foreach (var descendant in Tree(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>Pages and their own view models, each once; a binding context inherited from the parent is not the page's own.</summary>
        public static List<object> Targets(IEnumerable<Page> pages)
        {
            var targets = new List<object>();
            foreach (var page in pages)
            {
                if (!targets.Contains(page))
                {
                    targets.Add(page);
                }

                var context = page.BindingContext;
                if (context != null && context != page.Parent?.BindingContext && !targets.Contains(context))
                {
                    targets.Add(context);
                }
            }

            return targets;
        }

        public static async Task<bool> CanNavigateAsync(Page page, INavigationParameters parameters)
        {
            if (page == null)
            {
                return true;
            }

            foreach (var target in Targets(ShownChain(page)))
            {
                if (target is IConfirmNavigation confirm && !confirm.CanNavigate(parameters))
                {
                    return false;
                }

                if (target is IConfirmNavigationAsync confirmAsync && !await confirmAsync.CanNavigateAsync(parameters))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>A new page, with every page it holds, is initialized before it is shown.</summary>
        public static async Task InitializeAsync(Page page, INavigationParameters parameters)
        {
            foreach (var target in Targets(Tree(page)))
            {
                (target as IInitialize)?.Initialize(parameters);
                if (target is IInitializeAsync initializeAsync)
                {
                    await initializeAsync.InitializeAsync(parameters);
                }
            }
        }

        public static void OnNavigatedFrom(Page page, INavigationParameters parameters)
        {
            if (page == null)
            {
                return;
            }

            foreach (var target in Targets(ShownChain(page)).OfType<INavigatedAware>())
            {
                target.OnNavigatedFrom(parameters);
            }
        }

        public static void OnNavigatedTo(Page page, INavigationParameters parameters)
        {
            if (page != null)
            {
                OnNavigatedTo(ShownChain(page), parameters);
            }
        }

        public static void OnNavigatedTo(IEnumerable<Page> pages, INavigationParameters parameters)
        {
            foreach (var target in Targets(pages).OfType<INavigatedAware>())
            {
                target.OnNavigatedTo(parameters);
            }
        }

        public static void Destroy(IEnumerable<Page> pages)
        {
            foreach (var target in Targets(pages.SelectMany(Tree)).OfType<IDestructible>())
            {
                target.Destroy();
            }
        }

        /// <summary>
        /// Makes a page built by navigation ready: its view model (unless its XAML already chose), the view
        /// models of the tabs it holds, IActiveAware for those tabs and for the top of its navigation pages, and
        /// IPageLifecycleAware.
        /// </summary>
        public static void Prepare(Page page)
        {
            if (Mvvm.ViewModelLocator.GetAutowireViewModel(page) == null)
            {
                Mvvm.ViewModelLocator.Autowire(page);
            }

            page.Appearing += (sender, args) => ForLifecycle(page, aware => aware.OnAppearing());
            page.Disappearing += (sender, args) => ForLifecycle(page, aware => aware.OnDisappearing());

            if (page is NavigationPage stack)
            {
                ActivateTop(stack);
            }

            if (page is TabbedPage tabbedPage)
            {
                foreach (var tab in tabbedPage.Children)
                {
                    var content = tab is NavigationPage navigationPage ? navigationPage.RootPage : null;
                    if (tab is NavigationPage tabStack)
                    {
                        ActivateTop(tabStack);
                    }

                    foreach (var child in new[] { tab, content }.Where(p => p != null))
                    {
                        if (Mvvm.ViewModelLocator.GetAutowireViewModel(child) == null)
                        {
                            Mvvm.ViewModelLocator.Autowire(child);
                        }
                    }
                }

                var selected = tabbedPage.CurrentPage;
                foreach (var tab in tabbedPage.Children)
                {
                    SetActive(tab, tab == selected);
                }

                tabbedPage.CurrentPageChanged += (sender, args) =>
                {
                    SetActive(selected, false);
                    selected = tabbedPage.CurrentPage;
                    SetActive(selected, true);
                };
            }
        }

        /// <summary>
        /// The page on top of a navigation page is the active one while the navigation page is shown (unless it is a tab
        /// not selected): a page pushed becomes active and the page it covers inactive; a pop makes the page left on top
        /// active again.
        /// </summary>
        private static void ActivateTop(NavigationPage navigationPage)
        {
            bool Shown() => !(navigationPage.Parent is TabbedPage tabbedPage) || tabbedPage.CurrentPage == navigationPage;
            navigationPage.PropertyChanging += (sender, args) =>
            {
                if (args.PropertyName == nameof(NavigationPage.CurrentPage) && Shown())
                {
                    SetActive(navigationPage.CurrentPage, false);
                }
            };
            navigationPage.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(NavigationPage.CurrentPage) && Shown())
                {
                    SetActive(navigationPage.CurrentPage, true);
                }
            };
        }

        private static void SetActive(Page tab, bool isActive)
        {
            if (tab == null)
            {
                return;
            }

            foreach (var target in Targets(ShownChain(tab)).OfType<IActiveAware>())
            {
                if (target.IsActive != isActive)
                {
                    target.IsActive = isActive;
                }
            }
        }

        private static void ForLifecycle(Page page, System.Action<IPageLifecycleAware> action)
        {
            foreach (var target in Targets(new[] { page }).OfType<IPageLifecycleAware>())
            {
                action(target);
            }
        }
    }
}
