// Stand-in for the Android head's AndroidInitializer: registers, for each of its registrations, the app's own portable class or a device stand-in.
using System.Collections.Concurrent;
using Akavache;
using MediaManager;
using Prism.Ioc;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Providers.AppWideSettings;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers;
using QuaveRa.App.Member.Shared.Helpers.Images;
using QuaveRa.App.Member.Shared.Helpers.MediaPlayers;
using QuaveRa.App.Member.Shared.Helpers.System;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Calendar;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Launch;
using QuaveRa.App.Member.Shared.Services.MediaPlayers;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.Host.Platform;

namespace QuaveRa.Host.Droid
{
    /// <summary>
    /// Registered as on Android, in the same order and with the same lifetimes. Not registered: the activity,
    /// its Context and Lifecycle, the shared-preferences provider, Essentials' IConnectivity and ILauncher, and
    /// Braze's notification factory; these are Android or unserved types, and only Android classes (replaced
    /// here) took them.
    /// </summary>
    public class HostInitializer : Prism.IPlatformInitializer
    {
        private static readonly ConcurrentDictionary<string, (InMemoryBlobCache Local, InMemoryBlobCache Secure)> DeviceCaches = new ConcurrentDictionary<string, (InMemoryBlobCache, InMemoryBlobCache)>();
        private readonly bool _keepCachesInFiles;

        /// <param name="keepCachesInFiles">
        /// True: Akavache's file-backed caches, kept in the device's storage between runs (as a phone does);
        /// false: in-memory caches of the device (its data folder): an app started again on it finds them.
        /// </param>
        public HostInitializer(bool keepCachesInFiles = false)
        {
            _keepCachesInFiles = keepCachesInFiles;
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            AkavacheInitializer.Initialize();

            containerRegistry.RegisterManySingleton<AppWideSettingsProvider>(typeof(IUserSelectedGroupBrandProvider), typeof(IAppWideSettingsProvider));

            // In-memory caches kept per data folder only for the life of this process, unlike
            // Akavache's file-backed caches on a phone, which are still there after the process
            // ends.
            var stored = DeviceCaches.GetOrAdd(HostPlatform.DataFolder, _ => (new InMemoryBlobCache(), new InMemoryBlobCache()));

            containerRegistry.RegisterInstance<IBlobCache>(_keepCachesInFiles ? BlobCache.LocalMachine : stored.Local);

            containerRegistry.RegisterInstance<ISecureBlobCache>(_keepCachesInFiles ? BlobCache.Secure : stored.Secure);

            containerRegistry.RegisterInstance<IMediaManager>(CrossMediaManager.Current);

            containerRegistry.Register<IShareLauncherService, ShareLauncherService>();

            containerRegistry.Register<IRateAndReviewService, RateAndReviewService>();

            containerRegistry.Register<IAddToCalendarService, AddToCalendarService>();

            containerRegistry.RegisterSingleton<IAppDeviceService, AppDeviceService>();

            containerRegistry.RegisterSingleton<ICultureService, CultureService>();

            containerRegistry.RegisterSingleton<IDialogService, HostDialogService>();

            containerRegistry.Register<IPushNotificationService, PushNotificationService>();

            containerRegistry.RegisterSingleton<IExternalBrowserLaunchService, ExternalBrowserLaunchService>();

            containerRegistry.Register<IDisplayService, DisplayService>();

            containerRegistry.Register<ICloseAppService, CloseAppService>();

            containerRegistry.RegisterSingleton<IUserRegistrationService, UserRegistrationService>();

            containerRegistry.Register<IDisplayMetricsService, DisplayMetricsService>();

            containerRegistry.Register<IAccessibilityService, AccessibilityService>();

            containerRegistry.Register<ICookieRemovalService, CookieRemovalService>();

            containerRegistry.RegisterSingleton<IBrazeService, BrazeService>();

            containerRegistry.Register<IBrazeEventService, BrazeEventService>();

            containerRegistry.RegisterSingleton<IPushNotificationConsumerService, BrazePushNotificationConsumerService>();

            containerRegistry.Register<App.Member.Shared.Providers.PushNotifications.IPushNotificationCustomParamNamesProvider, App.Member.Shared.Providers.PushNotifications.DefaultPushNotificationCustomParamNamesProvider>();

            containerRegistry.RegisterSingleton<IBrazeContentCardService, BrazeContentCardService>();

            containerRegistry.RegisterSingleton<IBrazeInAppMessageService, BrazeInAppMessageService>();

            containerRegistry.Register<IBaseflowAudioPlayerHelper, NullBaseflowAudioPlayerHelper>();

            containerRegistry.Register<IBackgroundAudioService, NullBackgroundAudioService>();

            containerRegistry.Register<IImageChecker, ImageChecker>();

            containerRegistry.Register<IAppLaunchService, AppLaunchService>();

            containerRegistry.Register<IBackgroundTaskService, BackgroundTaskService>();

            containerRegistry.RegisterManySingleton<ConnectionService>(typeof(QuaveRa.Api.Contracts.Interfaces.IConnectionService), typeof(QuaveRa.Training.Api.Contracts.IConnectionService));

            containerRegistry.Register<IEmailAndPhoneLauncher, EmailAndPhoneLauncher>();

            containerRegistry.Register<IErrorHandler, UnknownHostErrorHandler>();

            containerRegistry.RegisterSingleton<IAuthTokenStorageService, AuthTokenStorageService>();
        }
    }
}
