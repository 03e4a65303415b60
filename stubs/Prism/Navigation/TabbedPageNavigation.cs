// Stand-in for Prism's tab selection (Prism.Navigation.TabbedPages): selects a tab of the TabbedPage that holds the page.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Navigation.TabbedPages
{
    public static class TabbedPageNavigationExtensions
    {
        /// <summary>
        /// Selects the tab that is, or whose NavigationPage starts with, the page registered (or named) as <paramref name="name"/>,
        /// in the TabbedPage holding this service's page (or the one on screen). The tab left gets OnNavigatedFrom;
        /// the selected tab gets OnNavigatedTo with the parameters.
        /// </summary>
        public static Task<INavigationResult> SelectTabAsync(this INavigationService navigationService, string name, INavigationParameters parameters = null)
        {
            try
            {
                var page = (navigationService as PageNavigationService)?.Page ?? PageNavigationService.VisiblePage();
                var tabbedPage = FindTabbedPage(page) ?? throw new InvalidOperationException("No TabbedPage holds the page to select a tab from.");
                bool Is(Page candidate) => candidate != null && (candidate.GetType().Name == name || candidate.GetType() == NavigationRegistry.FindPageType(name));
                var tab = tabbedPage.Children.FirstOrDefault(child => Is(child) || Is((child as NavigationPage)?.RootPage))
                          ?? throw new InvalidOperationException($"The TabbedPage has no tab '{name}'.");

                var tabParameters = PageNavigationService.Copy(parameters);
                if (tabbedPage.CurrentPage != tab)
                {
                    PageHooks.OnNavigatedFrom(tabbedPage.CurrentPage, tabParameters);
                    tabbedPage.CurrentPage = tab;
                }

                PageHooks.OnNavigatedTo(tab, tabParameters);
                return Task.FromResult<INavigationResult>(new NavigationResult { Success = true });
            }
            catch (Exception exception)
            {
                return Task.FromResult(PageNavigationService.Failed($"selecting tab '{name}'", exception));
            }
        }

        private static TabbedPage FindTabbedPage(Page page)
        {
            for (Element element = page; element != null; element = element.Parent)
            {
                if (element is TabbedPage tabbedPage)
                {
                    return tabbedPage;
                }
            }

            var root = Application.Current?.MainPage;
            return root == null ? null : PageHooks.ShownChain(root).OfType<TabbedPage>().FirstOrDefault();
        }
    }
}
