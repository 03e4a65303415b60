/*
 * Shows a dialog built from a dictionary of string key-value pairs, awaited as a Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public interface IPushNotificationDebugDialogService
    {
        Task ShowDialogAsync(IDictionary<string, string> keyValuePairs);
    }
}
