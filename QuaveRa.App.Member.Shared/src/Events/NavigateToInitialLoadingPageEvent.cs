/*
 * Prism event with no payload, requesting navigation to the initial loading page.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class NavigateToInitialLoadingPageEvent : PubSubEvent
    {
        public NavigateToInitialLoadingPageEvent() : base()
        {

        }

    }
}
