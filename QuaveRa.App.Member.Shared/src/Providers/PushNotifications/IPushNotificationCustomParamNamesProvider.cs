/*
 * Names the keys used to look up push notification custom parameters, letting implementations
 * choose their own key strings.
 */
namespace QuaveRa.App.Member.Shared.Providers.PushNotifications
{
    public interface IPushNotificationCustomParamNamesProvider
    {
        string DestinationPath { get; }
        string HandlerKey { get; }
        string EntityId { get; }
        string ChannelId { get; }
        string Title { get; }
        string Body { get; }
        string Extra { get; }
    }
}
