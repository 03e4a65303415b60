/*
 * Stores and exposes a push token and reports, as a bool, whether a received message was handled;
 * both values are typed as object.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPushNotificationConsumerService
	{
		void RegisterDeviceToken(object token);
		object PushNotificationToken { get; }
		bool HandledReceivedMessage(object message);
	}
}
