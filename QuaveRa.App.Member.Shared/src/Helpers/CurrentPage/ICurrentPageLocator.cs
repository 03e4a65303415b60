/*
 * Declares queries for the current page name and for whether the tabbed page is the main page.
 */
namespace QuaveRa.App.Member.Shared.Helpers.CurrentPage
{
    public interface ICurrentPageLocator
    {
        bool IsCurrentPage(string pageName);

        bool IsTabbedPageTheMainPage();

        string GetCurrentPage();
    }
}
