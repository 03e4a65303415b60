/*
 * Keys that select a push-notification handler; None is the default zero value.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum PushNotificationHandlerKeys
    {
        None,
        ParticipationMovedUp,
        General
    }
}
