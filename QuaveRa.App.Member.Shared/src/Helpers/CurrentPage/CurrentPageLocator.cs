/*
 * Finds the page on screen by walking down from the Prism application's main page. A modal on top
 * of the main page wins; otherwise the selected tab of a TabbedPage is followed, then the top page
 * of a NavigationPage, recursing until a plain page is reached. Pages are identified by their
 * short class name.
 */
using System.Linq;
using Xamarin.Forms;
using Prism;

namespace QuaveRa.App.Member.Shared.Helpers.CurrentPage
{
    public class CurrentPageLocator : ICurrentPageLocator
    {
        public bool IsCurrentPage(string pageName)
        {
            var mainPage = GetCurrentPage(PrismApplicationBase.Current.MainPage);

            // Only the short type name is compared, so pageName must be the bare class name with
            // no namespace.
            var isCurrentPage = mainPage.GetType().Name == pageName;

            return isCurrentPage;
        }

        public bool IsTabbedPageTheMainPage()
        {
            bool isTabbedPageMainPage = PrismApplicationBase.Current.MainPage is TabbedPage;

            return isTabbedPageMainPage;
        }

        public string GetCurrentPage()
        {
            var mainPage = GetCurrentPage(PrismApplicationBase.Current.MainPage);

            return mainPage.GetType().Name;
        }

        private Page GetCurrentPage(Page parentPage)
        {
            Page currentPage;

            // Only the main page's modal stack is checked, and its last entry is the topmost
            // modal. Pages reached further down are followed only through tabs and navigation.
            if (parentPage == PrismApplicationBase.Current.MainPage &&
                parentPage.Navigation.ModalStack.Any())
            {
                currentPage = GetCurrentPage(parentPage.Navigation.ModalStack.Last());
            }
            else if (parentPage is TabbedPage tabbedPage)
            {
                currentPage = GetCurrentPage(tabbedPage.CurrentPage);
            }
            else if (parentPage is NavigationPage navigationPage)
            {
                currentPage = GetCurrentPage(navigationPage.CurrentPage);
            }
            else
            {
                // A page that is not a container is the visible page.
                currentPage = parentPage;
            }

            return currentPage;
        }
    }
}
