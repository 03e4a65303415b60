/*
 * Turns in-app messages on and off, exposes that state, and shows pending messages.
 */
namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IBrazeInAppMessageService
    {
        bool IsEnabled { get; }

        void Enable();

        void Disable();

        void ShowPendingMessages();
    }
}
