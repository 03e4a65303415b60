using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Models.Events
{
    /// <summary>
    /// A push notification received while the app is open: the rule it matched and the entity
    /// (e.g. activity id) it is about.
    /// </summary>
    public class PushNotificationData
    {
        public PushNotificationHandlerKeys HandlerKey { get; set; }

        public string EntityId { get; set; }
    }
}
