/*
 * Immutable navigation target for activity actions: a page name or URL, a navigation type, and an
 * optional tab item id.
 */
namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    
    public class ActionNavigationOptions
    {
        public ActionNavigationOptions(string page, NavigationType type, string tabItemId = null)
        {
            Page = page;
            Type = type;
            TabItemId = tabItemId;
        }

        public string Page { get; }
        public NavigationType Type { get; }
        public string TabItemId { get; }
    }
}
