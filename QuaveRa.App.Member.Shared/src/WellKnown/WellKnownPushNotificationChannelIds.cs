/*
 * Channel id for class notifications, namespaced with the app's own prefix.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownPushNotificationChannelIds
    {
        public const string Classes = "QuaveRa.App.Member.Classes";
    }
}
