/*
 * Supplies the default, fixed camelCase key names under which push notification custom parameters
 * are looked up; each property returns a constant string.
 */
namespace QuaveRa.App.Member.Shared.Providers.PushNotifications
{
    public class DefaultPushNotificationCustomParamNamesProvider : IPushNotificationCustomParamNamesProvider
    {
        public string DestinationPath => "destinationPath";
        public string HandlerKey => "handlerKey";
        public string EntityId => "entityId";
        public string ChannelId => "channelId";
        public string Title => "title";
        public string Body => "body";
        public string Extra => "extra";
    }
}
