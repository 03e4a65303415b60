/*
 * Three Prism PubSubEvent types that carry no payload, so subscribers receive only the signal
 * itself.
 */
using Prism.Events;

namespace QuaveRa.App.Common.Events
{
    public class ScrollToTopMessageEvent : PubSubEvent
    {
    }

    public class ScrollToBottomMessageEvent : PubSubEvent
    {
    }

    public class ScrollTimedExercisePageToTopMessageEvent : PubSubEvent
    {
    }
}
