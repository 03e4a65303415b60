/*
 * Handles a push notification whose custom parameters come from a provider.
 * isForegroundInterception is false unless the caller marks the call as a foreground interception.
 */
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public interface IPushNotificationInterceptionService
    {
        Task HandleMessageAsync(IPushNotificationCustomParamsProvider paramsProvider, bool isForegroundInterception = false);
    } 
}
