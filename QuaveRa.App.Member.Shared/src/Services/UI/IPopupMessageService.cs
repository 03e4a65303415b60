/*
 * Pairs Enable and Disable with IsEnabled and a call that shows pending messages.
 */
namespace QuaveRa.App.Member.Shared.Services.UI
{
    public interface IPopupMessageService
    {
        bool IsEnabled { get; }

        void Enable();

        void Disable();

        void ShowPendingMessages();
    }
}
