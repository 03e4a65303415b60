/*
 * Passes every popup call straight through to the Braze in-app message service. Enabled state,
 * showing pending messages, and enabling or disabling all come from that one service, and this
 * class adds no logic or state of its own.
 */
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public class PopupMessageService : IPopupMessageService
    {
        private readonly IBrazeInAppMessageService _brazeInAppMessageService;

        public PopupMessageService(IBrazeInAppMessageService brazeInAppMessageService)
        {
            _brazeInAppMessageService = brazeInAppMessageService;
        }

        public bool IsEnabled => _brazeInAppMessageService.IsEnabled;

        public void ShowPendingMessages()
            => _brazeInAppMessageService.ShowPendingMessages();

        public void Disable()
            => _brazeInAppMessageService.Disable();

        public void Enable()
            => _brazeInAppMessageService.Enable();
    }
}
