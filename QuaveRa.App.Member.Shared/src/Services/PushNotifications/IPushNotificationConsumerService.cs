/*
 * Push tokens and received messages are typed as object, so their concrete type is left to the
 * platform; HandledReceivedMessage returns a bool.
 */
namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public interface IPushNotificationConsumerService
    {
        void RegisterDeviceToken(object token);

        object PushNotificationToken { get; }

        bool HandledReceivedMessage(object message);

        void Init();
    }
}
