/*
 * Holds the message name strings for scroll-to-top, scroll-to-bottom and tile visibility
 * notifications as static fields, so senders and listeners share one value.
 */
namespace QuaveRa.App.Common.Providers
{
    public static class MessagingCenterMessageNamesProvider
    {
        public static string ScrollToTopMessage = "ScrollToTop";

        public static string ScrollToBottomMessage = "ScrollToBottom";

        public static string ScrollTimedExercisePageToTopMessage = "ScrollTimedExercisePageToTop";

        public static string TileVisibilityChanged = "TileVisibilityChanged";
    }
}
