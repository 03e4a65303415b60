/*
 * Controls whether pending Braze in-app messages are requested and whether a message may be shown
 * now. It combines the popup feature switch with a disable counter adjusted by Disable and Enable.
 */
using QuaveRa.App.Member.Shared.Services.Platform;
using System.Threading;
using Com.Braze.UI.Inappmessage;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Droid.Services.Braze
{
    public class BrazeInAppMessageService : IBrazeInAppMessageService
    {
        private readonly Com.Braze.UI.Inappmessage.Listeners.IInAppMessageManagerListener _inAppMessageManagerListener;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        /// <summary>
        /// Starts at 1, so IsEnabled stays false until Enable has been called once more than
        /// Disable. For example, Enable, Disable, Enable leaves 0. Interlocked stops concurrent
        /// calls from losing counts.
        /// </summary>
        private int _disabledCount = 1;

        private static BrazeInAppMessageManager Instance => BrazeInAppMessageManager.Instance;
        public bool IsEnabled => IsPopupMessagesEnabled && _disabledCount == 0;
        private bool IsBrazeEnabled => _featureSwitchProvider.Braze.IsAnySwitchEnabled;
        private bool IsPopupMessagesEnabled => _featureSwitchProvider.Braze.ShowPopupMessages;

        public BrazeInAppMessageService(IBrazeService brazeService, IFeatureSwitchProvider featureSwitchProvider)
        {
            _inAppMessageManagerListener = new InAppMessageManagerListener(this);
            _featureSwitchProvider = featureSwitchProvider;
            brazeService.Init();
        }

        public void ShowPendingMessages()
        {
            if(IsPopupMessagesEnabled)
            {
                // Skipped when popups are switched off. The disable counter is not checked here.
                Instance.RequestDisplayInAppMessage();
            }
        }

        public void Disable()
        {
            Interlocked.Increment(ref _disabledCount);
        }

        public void Enable()
        {
            Interlocked.Decrement(ref _disabledCount);
        }
    }
}
