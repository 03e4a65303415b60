/*
 * Registers the Android implementations of the app's services with the Prism container. It is the
 * platform initializer, and its constructor receives the main activity and that activity's
 * lifecycle. RegisterTypes first initialises Akavache so that the blob caches read afterwards
 * exist, then maps each shared interface to an Android class. Register gives a new object on every
 * resolve, RegisterSingleton gives one shared object created on first resolve, and
 * RegisterInstance hands back the exact object passed in. The activity and lifecycle captured by
 * the constructor are handed out unchanged.
 */
using Akavache;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Lifecycle;
using Com.Braze;
using MediaManager;
using QuaveRa.App.Common.Droid.Services;
using QuaveRa.App.Common.Providers.AppWideSettings;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Droid.ErrorHandlers.V2;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Member.Droid.Braze;
using QuaveRa.App.Member.Droid.Helpers;
using QuaveRa.App.Member.Droid.Helpers.Images;
using QuaveRa.App.Member.Droid.Helpers.System;
using QuaveRa.App.Member.Droid.Providers;
using QuaveRa.App.Member.Droid.Services;
using QuaveRa.App.Member.Droid.Services.Authentication;
using QuaveRa.App.Member.Droid.Services.Braze;
using QuaveRa.App.Member.Droid.Services.Network;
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
using Prism.Ioc;
using Xamarin.Essentials.Implementation;
using Xamarin.Essentials.Interfaces;

namespace QuaveRa.App.Member.Droid
{
    public class AndroidInitializer : Prism.IPlatformInitializer
    {
        /// <summary>
        /// The activity this initializer was built with; RegisterTypes publishes it under three
        /// types.
        /// </summary>
        private readonly AppCompatActivity _activity;

        /// <summary>
        /// Lifecycle of the main activity, published unchanged as the container's Lifecycle
        /// instance.
        /// </summary>
        private readonly Lifecycle _mainActivityLifecycle;

        public AndroidInitializer(AppCompatActivity activity, Lifecycle mainActivityLifecycle)
        {
            _activity = activity;

            _mainActivityLifecycle = mainActivityLifecycle;
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // BLOB CACHES ARE IMPORTANT TO BE INITIALISED EARLY INITIALISED

            AkavacheInitializer.Initialize();

            // A single AppWideSettingsProvider object is created and returned for both interfaces,
            // so both share its state.
            containerRegistry.RegisterManySingleton<AppWideSettingsProvider>(typeof(IUserSelectedGroupBrandProvider), typeof(IAppWideSettingsProvider));

            // Read after AkavacheInitializer.Initialize so these caches exist; every IBlobCache
            // consumer then receives this same LocalMachine cache, and every ISecureBlobCache
            // consumer receives the Secure one.
            containerRegistry.RegisterInstance<IBlobCache>(BlobCache.LocalMachine);

            containerRegistry.RegisterInstance<ISecureBlobCache>(BlobCache.Secure);

            // The Android media manager object itself is shared; the container does not build it.
            containerRegistry.RegisterInstance<IMediaManager>(MediaManager.CrossMediaManager.Android);

            containerRegistry.Register<IShareLauncherService, ShareLauncherService>();

            containerRegistry.Register<IRateAndReviewService, RateAndReviewService>();

            containerRegistry.Register<IAddToCalendarService, AddToCalendarService>();

            containerRegistry.RegisterSingleton<IAppDeviceService, AppDeviceService>();

            containerRegistry.RegisterSingleton<ICultureService, CultureService>();

            containerRegistry.RegisterSingleton<IDialogService, DialogService>();

            containerRegistry.Register<IPushNotificationService, PushNotificationService>();

            containerRegistry.RegisterSingleton<IExternalBrowserLaunchService, ExternalBrowserLaunchService>();

            containerRegistry.Register<IDisplayService, DisplayService>();

            containerRegistry.RegisterInstance<Lifecycle>(_mainActivityLifecycle);

            containerRegistry.RegisterInstance<AppCompatActivity>(_activity);

            // This is the same activity object as the registrations around it, so services that
            // ask for a Context are bound to this activity, not to the application context.
            containerRegistry.RegisterInstance<Context>(_activity);

            containerRegistry.RegisterInstance<Activity>(_activity);

            containerRegistry.Register<ICloseAppService, CloseAppService>();

            containerRegistry.RegisterSingleton<IUserRegistrationService, UserRegistrationService>();

            containerRegistry.Register<IDisplayMetricsService, DisplayMetricsService>();

            containerRegistry.Register<IAccessibilityService, AccessibilityService>();

            containerRegistry.Register<ICookieRemovalService, CookieRemovalService>();

            containerRegistry.RegisterSingleton<IBrazeService, BrazeService>();

            containerRegistry.Register<IBrazeEventService, BrazeEventService>();

            // As a singleton, the consumer's constructor, which runs its Init, executes once, on
            // first resolve.
            containerRegistry.RegisterSingleton<IPushNotificationConsumerService, BrazePushNotificationConsumerService>();

            containerRegistry.Register<IPushNotificationCustomParamNamesProvider, BrazePushNotificationCustomParamNamesProvider>();

            containerRegistry.RegisterSingleton<IBrazeContentCardService, BrazeContentCardService>();

            containerRegistry.RegisterSingleton<IBrazeInAppMessageService, BrazeInAppMessageService>();

            containerRegistry.RegisterSingleton<IBrazeNotificationFactory, PgBrazeNotificationFactory>();

            containerRegistry.Register<IBaseflowAudioPlayerHelper, BaseflowAudioPlayerHelper>();

            containerRegistry.Register<IBackgroundAudioService, NullBackgroundAudioService>();

            containerRegistry.Register<IImageChecker, ImageChecker>();

            containerRegistry.Register<IAppLaunchService, AppLaunchService>();

            containerRegistry.Register<IBackgroundTaskService, BackgroundTaskService>();

            // Xamarin.Essentials implementation classes are registered directly against their
            // interfaces, here and for ILauncher below.
            containerRegistry.Register<IConnectivity, ConnectivityImplementation>();

            // One ConnectionService object serves both IConnectionService contracts, which live in
            // different namespaces and are distinct types.
            containerRegistry.RegisterManySingleton<ConnectionService>(typeof(QuaveRa.Api.Contracts.Interfaces.IConnectionService), typeof(QuaveRa.Training.Api.Contracts.IConnectionService));

            containerRegistry.Register<ILauncher, LauncherImplementation>();

            containerRegistry.Register<IEmailAndPhoneLauncher, EmailAndPhoneLauncher>();

            // UnknownHostErrorHandler is the one IErrorHandler this initializer registers.
            containerRegistry.Register<IErrorHandler, UnknownHostErrorHandler>();

            containerRegistry.RegisterSingleton<ISharedPreferencesProvider, SharedPreferencesProvider>();

            containerRegistry.RegisterSingleton<IAuthTokenStorageService, AuthTokenStorageService>();
        }
    }
}
