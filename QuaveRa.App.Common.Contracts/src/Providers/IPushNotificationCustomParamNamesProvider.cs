/*
 * Declares seven read-only string properties naming custom push-notification parameters;
 * implementations supply the actual values.
 */
namespace QuaveRa.App.Common.Providers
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
