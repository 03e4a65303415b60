/*
 * Prism event carrying navigation parameters for a deep link to a tab.
 */
using Prism.Events;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Events
{
    public class DeepLinkToTabEvent : PubSubEvent<INavigationParameters>
    {
        public DeepLinkToTabEvent() : base()
        {

        }
    }
}
