/*
 * Reacts to an intercepted push notification by getting the navigation service from the IoC
 * container and asking it to prepare its data. For foreground interceptions it also has that
 * service broadcast the notification. One instance is created lazily on first access to Instance,
 * and the private constructor keeps callers from creating others. When no container or service is
 * available, the message is ignored.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public class PushNotificationInterceptionService : IPushNotificationInterceptionService
    {
        public static IPushNotificationInterceptionService Instance => LazyInstance.Value;
        private static readonly Lazy<IPushNotificationInterceptionService> LazyInstance = new Lazy<IPushNotificationInterceptionService>(() => new PushNotificationInterceptionService());

        private PushNotificationInterceptionService()
        {
        }

        public async Task HandleMessageAsync(IPushNotificationCustomParamsProvider paramsProvider, bool isForegroundInterception = false)
        {
            var pushNotificationNavigationService = GetExistingPushNotificationNavigationService();

            if (pushNotificationNavigationService != null)
            {
                await pushNotificationNavigationService.PrepareDataAsync();

                if (isForegroundInterception)
                {
                    pushNotificationNavigationService.BroadcastForegroundPushNotification();
                }
            }
        }

        private IPushNotificationNavigationService GetExistingPushNotificationNavigationService()
        {
            var container = ContainerProvider.Container;
            // The null-conditional yields null when no container has been set yet, which
            // HandleMessageAsync treats as nothing to do.
            var pushNotificationNavigationService = container?.Resolve<IPushNotificationNavigationService>();
            return pushNotificationNavigationService;
        }
    }
}
