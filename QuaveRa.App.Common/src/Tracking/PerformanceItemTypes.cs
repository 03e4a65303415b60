/*
 * Kinds of performance items: page navigation, UI-thread or background-thread events, and API
 * calls.
 */
namespace QuaveRa.App.Common.Tracking
{
    public enum PerformanceItemTypes
    {
        PageNavigation,

        UiThreadEvent,

        BgThreadEvent,

        ApiCall
    }
}
