/*
 * Turns popup messaging on and off and shows any messages still pending.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPopupMessageService
	{
		bool IsEnabled { get; }
		void Enable();
		void Disable();

		void ShowPendingMessages();
	}
}
