/*
 * Popup request naming a page to navigate to, with optional Prism navigation parameters that
 * default to null.
 */
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    public class NavigationPopupRequest : IPopupRequest
    {
        public string PageName { get; }
        public NavigationParameters NavigationParameters { get; }

        public NavigationPopupRequest(string pageName, NavigationParameters navigationParameters = null)
        {
            PageName = pageName;
            NavigationParameters = navigationParameters;
        }
    }
}
