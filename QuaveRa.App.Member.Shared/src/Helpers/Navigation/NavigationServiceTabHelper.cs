using System.Threading.Tasks;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;

namespace QuaveRa.App.Member.Shared.Helpers.Navigation
{
    /// <summary>
    /// Thin wrapper around Prism's SelectTabAsync extension method, so tests can replace tab
    /// selection.
    /// </summary>
    public class NavigationServiceTabHelper : INavigationServiceTabHelper
    {
        /// <summary>
        /// Helper function that allows for testing, see <see cref="INavigationServiceTabHelper"/> for more details
        /// </summary>
        /// <returns><see cref="Task"/></returns>
        public Task<INavigationResult> SelectTabAsync(INavigationService navigationService, string name, INavigationParameters parameters = null)
        {
            return navigationService.SelectTabAsync(name, parameters);
        }
    }
}
