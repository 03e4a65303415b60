/*
 * Shows the keys and values of a dictionary in an alert popup, but only when the common feature
 * switch for push notification debug info is on. The constructor stores the feature switch and
 * popup services. ShowDialogAsync checks the switch first, then writes each pair on its own line
 * and hands the text to the popup service with a tick icon.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.PopupDialog.Services;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public class PushNotificationDebugDialogService : IPushNotificationDebugDialogService
    {
        private readonly ICommonFeatureSwitchService _commonFeatureSwitchService;
        private readonly IPopupDialogService _popupDialogService;

        public PushNotificationDebugDialogService(ICommonFeatureSwitchService commonFeatureSwitchService, IPopupDialogService popupDialogService)
        {
            _commonFeatureSwitchService = commonFeatureSwitchService;
            _popupDialogService = popupDialogService;
        }

        public async Task ShowDialogAsync(IDictionary<string, string> keyValuePairs)
        {
            if (!_commonFeatureSwitchService.ShowPushNotificationDebugInfo)
                return;

            var messageBuilder = new StringBuilder();

            foreach (var kvp in keyValuePairs)
            {
                // Each pair becomes one line, for example key "a" with value "b" gives "[a - b]".
                messageBuilder.AppendLine($"[{kvp.Key} - {kvp.Value}]");
            }

            await _popupDialogService.AlertAsync("Notification Debug Window", messageBuilder.ToString(), null, DialogIcons.Tick);
        }
    }
}
