/*
 * Supplies the fixed key names read from push notification custom data, such as the destination
 * path, handler key, entity id, channel, title, body and extra payload.
 */
namespace QuaveRa.App.Common.Providers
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
