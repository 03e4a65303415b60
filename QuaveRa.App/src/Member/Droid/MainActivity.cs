/*
 * Hosts the Android entry activity of the cross-platform app: OnCreate initializes platform
 * libraries in a fixed order, timing each step with PerformanceTracker, then loads the shared App
 * and afterwards sets up services resolved from the dependency container. Launch and re-launch
 * data reach the app through Intents: extras are saved to PushNotificationCustomParamsProvider and
 * data URIs are passed to IDeepLinkSchemeService, and in OnNewIntent either one publishes a
 * navigation event. Hardware back presses go first to the view model of the topmost popup, modal
 * or navigation page. Lifecycle overrides report state to the tracking service, and
 * OnResume/OnPause start and stop a screenshot observer whose detections are reported with the
 * current page name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.App;
using Com.Braze;
using Firebase.Messaging;
using FFImageLoading.Forms.Platform;
using Java.Interop;
using Microsoft.AppCenter;
using Newtonsoft.Json.Linq;
using Prism.Events;
using Prism.Ioc;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Droid.Helpers;
using QuaveRa.App.Member.Droid.Providers;
using QuaveRa.App.Member.Droid.Services;
using QuaveRa.App.Member.Shared.Contracts.Devices.Configurations;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.CurrentPage;
using QuaveRa.App.Member.Shared.Helpers.Enums.Devices;
using QuaveRa.App.Member.Shared.Helpers.Tracking;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.ApiRequestCancellation;
using QuaveRa.App.Member.Shared.Services.ApiRequestCancellation.RequestCancellationConfig;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Helpers.Connectivity;
using QuaveRa.App.Member.Shared.Helpers.IndoorTracking;
using QuaveRa.App.Member.Shared.Helpers.LocalEventTracking;
using QuaveRa.App.Member.Shared.Services.Logging;
using QuaveRa.App.Member.Shared.Services.MediaPlayers;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Miscellaneous;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Services.Tracking;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.App.Member.Shared.Views;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using Plugin.Permissions;
using Xamarin.Essentials;
using QuaveRa.App.Member.Shared.Helpers.Verification;
using IPlatformInitializer = Prism.IPlatformInitializer;
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using QuaveRa.App.Member.Shared.ViewModels.Events;
using Rg.Plugins.Popup.Pages;
using Action = System.Action;
using QuaveRa.App.Member.Shared.Services.PushNotifications;

namespace QuaveRa.App.Member.Droid
{
    /// <summary>
    /// SingleTop means an Intent aimed at an instance already on top of the task arrives in
    /// OnNewIntent instead of creating a new activity, and the listed configuration changes are
    /// handled without recreating it. The filter accepts VIEW intents whose scheme comes from a
    /// string resource and whose host is navigate or shortcut.
    /// </summary>
    [Activity(
        Name = "QuaveRa.App.Member.Droid.MainActivity",
        Icon = "@mipmap/ic_launcher",
        Theme = "@style/MainTheme",
        MainLauncher = false,
        LaunchMode = LaunchMode.SingleTop,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Portrait,
        Exported = true
    )]
    [IntentFilter(
        new[] { Android.Content.Intent.ActionView },
        Categories = new[]
        {
            Android.Content.Intent.CategoryBrowsable,
            Android.Content.Intent.CategoryDefault
        },
        DataScheme = "@string/deep_link_scheme",
        DataHosts = new[] { "navigate", "shortcut" })
    ]

    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        // Lazy runs this factory on the first read of UITestHelperService and keeps the result, a
        // null one included, so that first read must happen after the container exists.
        private readonly Lazy<IUITestHelperService> _uITestHelperService = new Lazy<IUITestHelperService>(() =>
        {
            return Container?.Resolve<IUITestHelperService>();
        });
        
        // Read fresh from ContainerProvider on every access; callers throughout treat it as
        // possibly null.
        private static IContainerProvider Container => ContainerProvider.Container;
        private IUITestHelperService UITestHelperService => _uITestHelperService.Value;
        // The next three fields are filled on first use rather than in OnCreate, so they are only
        // resolved once the container can supply them.
        private ICurrentPageLocator _currentPageLocator;
        private ScreenshotObserver _screenshotObserver;
        private IPopupNavigation _popupNavigation;

        #region UITest Exports
        /// <summary>
        /// Exported Method for Detox tests.
        /// Checks if a Xamarin.Forms.View by AutomationId is present on the current page,
        /// and if it's visible.
        /// </summary>
        /// <param name="elementName">Xamarin.Forms.View AutomationId</param>
        [Export("ElementShouldBePresent")]
        public string ElementShouldBePresent(string elementName) =>
            UITestHelperService.ElementShouldBeVisible(elementName).ToString();

        /// <summary>
        /// Exported Method for Detox tests.
        /// On a page with a SfListView present, scrolls the list to the top.
        /// </summary>
        [Export("ScrollPageToTop")]
        public void ScrollPageToTop() => UITestHelperService.ScrollPageToTop();

        /// <summary>
        /// Exported Method for Detox tests.
        /// On a page with a SfListView present, scrolls the list to the bottom.
        /// </summary>
        [Export("ScrollPageToBottom")]
        public void ScrollPageToBottom() => UITestHelperService.ScrollPageToBottom();
        
        /// <summary>
        /// Exported Method for Detox tests.
        /// On the dashboard, disable the QR Code FAB.
        /// </summary>
        [Export("DisableQrCodeFab")]
        public void DisableQrCodeFab() => UITestHelperService.EnableDisableQrCodeFab(true);
        
        /// <summary>
        /// Exported Method for Detox tests.
        /// On the dashboard, enable the QR Code FAB.
        /// </summary>
        [Export("EnableQrCodeFab")]
        public void EnableQrCodeFab() => UITestHelperService.EnableDisableQrCodeFab(false);

        /// <summary>
        /// Exported Method for Detox tests.
        /// Passes the given date to the UI test helper.
        /// </summary>
        /// <param name="arg">Date in yyyyMMdd format</param>
        [Export("UpdateDate")]
        public void UpdateDate(string arg)
        {
            // ParseExact with the invariant culture ignores the device locale and throws
            // FormatException for anything other than exactly four year, two month and two day
            // digits.
            DateTime resultTime = DateTime.ParseExact(arg, "yyyyMMdd", CultureInfo.InvariantCulture);
            UITestHelperService.UpdateDate(resultTime);
        }

        #endregion UITest Exports

        #region OnBackPressed
        // Back handling asks the topmost popup first, then the top modal, then the top of the
        // navigation stack, and only then the main page itself, so the page the user actually sees
        // decides what Back does.
        public override async void OnBackPressed()
        {
            // Resolved once and cached; if the container is not ready yet the field stays null and
            // resolution is retried on the next press.
            if (_popupNavigation == null)
            {
                _popupNavigation = Container?.Resolve<IPopupNavigation>();
            }

            Page currentPage;
            // When _popupNavigation is null the lifted comparison null > 0 is false, so the modal
            // and navigation checks are used instead.
            if (_popupNavigation?.PopupStack.Count > 0)
            {
                // Last() is the most recently pushed popup, the one shown above everything else.
                currentPage = _popupNavigation.PopupStack.Last();
            }
            else if (Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.Count > 0 )
            { 
                // The last entry is the top of the modal stack. With nested modals, the most
                // recently pushed one is asked to handle the back press.
                currentPage =  Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.Last(); 
            }
            else if ( Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count > 0)
            { 
                // The top of the navigation stack is used here too, so the visible page is
                // asked.
                currentPage = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Last(); 
            }
            else
            {
                // Reached when both stacks are empty, so the root page's binding context is
                // checked directly.
                currentPage = Xamarin.Forms.Application.Current.MainPage;
            }

            // Without a ViewModelBase that supplies a command, the default Android behavior runs,
            // which finishes the activity when nothing else consumes the press.
            if (currentPage is null
                || !(currentPage.BindingContext is ViewModelBase vm)
                || vm.OnHardwareBackButton == null)
            {
                base.OnBackPressed();
                return;
            }
        
            // When the command exists the press counts as consumed: base.OnBackPressed is not
            // called, even if the command throws.
            try
            {
                vm.OnHardwareBackButton.Execute(null);
            }
            catch (Exception exception)
            {
                // Exceptions thrown synchronously by Execute go to the view model's own error
                // handler, as this async void method has no caller to receive them.
                await vm.ErrorHandler.HandleExceptionAsync(exception);
            }
        }
        #endregion

        #region Permissions
        // Both permission libraries get the same result, so whichever one issued the request
        // receives its callback, and base still runs afterwards.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        #endregion Permissions

        #region OnCreate
        // The order here matters: layout resources precede base.OnCreate, library initialization
        // precedes LoadApplication, and every step after LoadApplication resolves services from
        // the container that the shared App creates.
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // PerformanceTracker is a shared instance, so a null helper marks the first activity
            // creation in this process; setting it sends later creations into the else branch.
            if (PerformanceTracker.Instance.ActiveConnectionHelper == null)
            {
                PerformanceTracker.Instance.ActiveConnectionHelper = new ActiveConnectionHelper();
                // Starts an app-launch measurement with the two listed pages as its target pages.
                PerformanceTracker.Instance.RecordPageNavigationStart("AppLaunch",
                    new List<string> { "WelcomePage", "HomeTabPage" });
            }
            else
            {
                // On later creations the start and end are recorded back to back, leaving a marker
                // of the relaunch rather than a timed span.
                var loadUiTrackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(
                    PerformanceTrackingEvents.LoadUINextLaunch);
                PerformanceTracker.Instance.RecordEventEnd(loadUiTrackingId);
            }

            // Essentials is initialized before the Firebase check here and once more after
            // base.OnCreate.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            var checkFirebaseTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.CheckFirebase);
            // CheckFirebase throws when Firebase is not configured, and the exception leaves
            // OnCreate, so startup stops at this point.
            CheckFirebase();
            PerformanceTracker.Instance.RecordEventEnd(checkFirebaseTrackingId);
            var tabLayoutResourceTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .SetTabLayoutResource);
            // Tab and toolbar layouts are assigned before base.OnCreate, as FormsAppCompatActivity
            // reads them while creating its views.
            TabLayoutResource = Resource.Layout.Tabbar;
            PerformanceTracker.Instance.RecordEventEnd(tabLayoutResourceTrackingId);
            var toolBarResourceTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .SetToolbarResource);
            ToolbarResource = Resource.Layout.Toolbar;
            PerformanceTracker.Instance.RecordEventEnd(toolBarResourceTrackingId);
            var trackStateAppCenterTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .TrackStateOnCreate);
            TrackingAppCenterService.TrackStateStatic(GetType().Name, "OnCreate");
            PerformanceTracker.Instance.RecordEventEnd(trackStateAppCenterTrackingId);
            var baseOnCreateTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.BaseOnCreate);
            base.OnCreate(savedInstanceState);
            PerformanceTracker.Instance.RecordEventEnd(baseOnCreateTrackingId);

            var platformInitTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.PlatformInit);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            PerformanceTracker.Instance.RecordEventEnd(platformInitTrackingId);
            var formsInitTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.InitForms);
            // Forms and Material must be initialized before LoadApplication builds any Forms page.
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Xamarin.Forms.FormsMaterial.Init(this, savedInstanceState);
            PerformanceTracker.Instance.RecordEventEnd(formsInitTrackingId);
            var zxingNetMobileInitTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.ZxingNetMobileInit);
            ZXing.Net.Mobile.Forms.Android.Platform.Init();
            PerformanceTracker.Instance.RecordEventEnd(zxingNetMobileInitTrackingId);
            var xamarinMediaManagerInitTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .InitXamarinMediaManager);
            InitXamarinMediaManager();
            PerformanceTracker.Instance.RecordEventEnd(xamarinMediaManagerInitTrackingId);

            // Popup support is initialized before LoadApplication so that popup navigation is
            // available to the shared app.
            Popup.Init(this);

            var overSizedPopupLayoutTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .SetOversizedPopupLayout);
            // These handlers only report the exception to tracking; they do not prevent the
            // process from terminating.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
            PerformanceTracker.Instance.RecordEventEnd(overSizedPopupLayoutTrackingId);
            var storeDeepLinkingParamsTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .StoreDeepLinkingParams);
            // Extras are saved before the shared App is created, so the launch parameters are
            // stored by the time it starts.
            StoreDeepLinkingParams(Intent);
            PerformanceTracker.Instance.RecordEventEnd(storeDeepLinkingParamsTrackingId);
            var userInterfaceTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .SetupUserInterfaceForUserPreferredCulture);
            SetupUserInterfaceForUserPreferredCulture();
            PerformanceTracker.Instance.RecordEventEnd(userInterfaceTrackingId);
            var appShortcutTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.InitAppShortcut);
            Plugin.AppShortcuts.CrossAppShortcuts.Current.Init();
            PerformanceTracker.Instance.RecordEventEnd(appShortcutTrackingId);


            // AndroidInitializer receives this activity and its Lifecycle for platform
            // registrations; from here on Container can resolve shared services.
            LoadApplication(
                new Shared.App(new AndroidInitializer(this, Lifecycle)));

            var brazeInitTrackingId = 
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.InitBraze);
            InitBraze();
            PerformanceTracker.Instance.RecordEventEnd(brazeInitTrackingId);
            var fFImageLoadingTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .InitFFImageLoading);
            InitFFImageLoading();
            PerformanceTracker.Instance.RecordEventEnd(fFImageLoadingTrackingId);
            var deepLinkSchemeTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .InitDeepLinkScheme);
            // On first creation the tuple returned here is not used; only the side effect of
            // handing the URI to the deep-link service matters.
            InitDeepLinkScheme(Intent);
            PerformanceTracker.Instance.RecordEventEnd(deepLinkSchemeTrackingId);
            var screenshotObserverTrackingId =
                PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents
                    .InitScreenshotObserver);
            // Created once per activity instance; it is only started and subscribed while the
            // activity is resumed.
            _screenshotObserver = new ScreenshotObserver(this);
            PerformanceTracker.Instance.RecordEventEnd(screenshotObserverTrackingId);
        }
        #endregion OnCreate

        #region OnNewIntent
        // Delivered when an intent targets the existing SingleTop instance, such as a push tap or
        // a deep link while the app is open.
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            // Saving non-empty extras also sets NavigationRequested on its own, before the
            // deep-link check runs.
            StoreDeepLinkingParams(intent);
            var (resultHandle, isAppShortCutLink) = InitDeepLinkScheme(intent);
            // Navigation is needed when the deep-link service handled the URI or any saved
            // parameters exist, including parameters left from an earlier intent.
            var navigationRequired = resultHandle || PushNotificationCustomParamsProvider.Instance.HasParameters();
            if (navigationRequired)
            {
                PushNotificationCustomParamsProvider.Instance.NavigationRequested = true;
            }
            else
            {
                // Nothing to navigate to, so the push-open logging and the navigation event are
                // both skipped.
                return;
            }

            // Only intents carrying this action string are logged to Braze as opened pushes.
            if (intent.Action == "com.appboy.action.APPBOY_PUSH_CLICKED")
                Braze.GetInstance(this).LogPushNotificationOpened(intent);
            // The shared app receives the event and restarts navigation through its initial
            // loading page, where the saved parameters are consumed.
            Container?
                .Resolve<IEventAggregator>()?
                .GetEvent<NavigateToInitialLoadingPageEvent>()?
                .Publish();
        }

        #endregion OnNewIntent

        #region Overrides
        protected override void OnStart()
        {
            base.OnStart();
            TrackingAppCenterService.TrackStateStatic(GetType().Name, "OnStart");
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            TrackingAppCenterService.TrackStateStatic(GetType().Name, "OnRestart");
        }

        // The in-app message manager is bound to this activity only while it is in the foreground,
        // and the handler is attached before the observer starts so that no detection is missed.
        protected override async void OnResume()
        {
            base.OnResume();
            Com.Braze.UI.Inappmessage.BrazeInAppMessageManager.Instance.RegisterInAppMessageManager(this);
            TrackingAppCenterService.TrackStateStatic(GetType().Name, "OnResume");
            _screenshotObserver.ScreenshotDetected += ScreenshotDetected;
            _screenshotObserver.Start();
        }

        // Undoes OnResume in reverse order: the observer stops before the handler is detached, and
        // each resume/pause pair keeps exactly one subscription.
        protected override async void OnPause()
        {
            base.OnPause();
            Com.Braze.UI.Inappmessage.BrazeInAppMessageManager.Instance.UnregisterInAppMessageManager(this);
            _screenshotObserver.Stop();
            _screenshotObserver.ScreenshotDetected -= ScreenshotDetected;
            TrackingAppCenterService.TrackStateStatic(GetType().Name, "OnPause");
        }

        protected override void OnStop()
        {
            base.OnStop();
            TrackingAppCenterService.TrackStateStatic(GetType().Name, "OnStop");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            TrackingAppCenterService.TrackStateStatic(GetType().Name, "OnDestroy");
        }

        #endregion

        #region Screenshot Detection
        // Returns the current page name, extended with the embedded browser's URL key on the
        // browser page; for example a key of offers gives "BrowserPage - offers", and an empty key
        // leaves "BrowserPage".
        private async Task<string> GetCurrentPageName(bool includeUrlKeyIfBrowserPage = true)
        {
            // ??= resolves the locator only once; a null result is retried on the next call.
            _currentPageLocator ??= Container?.Resolve<ICurrentPageLocator>();
            // pageName is null when the locator could not be resolved.
            var pageName = _currentPageLocator?.GetCurrentPage();

            if (pageName == "BrowserPage" && includeUrlKeyIfBrowserPage &&
                Container is not null)
            {
                var urlKey = await Container.Resolve<IEmbeddedBrowserTrackingService>().GetUrlDiscoveryServiceKeyAsync();
                pageName = string.IsNullOrEmpty(urlKey)
                    ? pageName
                    : pageName + " - " + urlKey;
            }

            return pageName;
        }
        
        // Screenshots are ignored until the container exists, because the reporting helper comes
        // from it.
        private async void ScreenshotDetected(object sender, ScreenshotObserver.ScreenshotDetectedArgs e)
        {
            if (Container == null) return;

            var platformEventTrackingHelper = Container.Resolve<IPlatformEventTrackingHelper>();
            var currentPageName = await GetCurrentPageName();
            // The observer's confidence level is reported as its string form next to the page
            // name.
            platformEventTrackingHelper.ReportScreenCaptured(
                currentPageName,
                e.ConfidenceLevel.ToString());
        }
        #endregion

        #region Helper Methods

        // Requesting a token is used as a probe: an IllegalStateException here means Firebase was
        // never initialized.
        void CheckFirebase()
        {
            try
            {
                FirebaseMessaging.Instance.GetToken();
            }
            catch (Java.Lang.IllegalStateException)
            {
                // Replaces the Java exception with a message that points at the missing per-brand
                // configuration file.
                throw new Exception("Firebase not initialized. You are probably missing a google-services.json file for this brand.");
            }
        }

        void SetupUserInterfaceForUserPreferredCulture()
        {
        }

        // Binds the media manager to this activity and sets the small icon its playback
        // notification uses.
        private void InitXamarinMediaManager()
        {
            MediaManager.MediaManagerExtensions.Init(MediaManager.CrossMediaManager.Current, this);
            MediaManager.CrossMediaManager.Android.NotificationIconResource = Resource.Drawable.notification;
        }

        // If the container is missing, the initialization helper is null and Initialize is
        // skipped, so the possibly null auth helper is never passed on.
        private void InitFFImageLoading()
        {
            CachedImageRenderer.Init(true);
            var imageLoadingInitializationHelper = Container?.Resolve<IImageLoadingInitializationHelper>();
            var authHttpClientHelper = Container?.Resolve<IAuthHttpClientHelper>();
            // Image downloads go through a handler built from the auth HTTP helper, so image
            // requests can carry the app's authentication.
            imageLoadingInitializationHelper?.Initialize(new AuthenticatedHttpClientHandler(authHttpClientHelper));
        }

        // Any intent with at least one extra is treated as a push or deep-link payload; a Bundle
        // returns null from GetString for values that are not strings, so such keys are stored
        // with null values.
        private void StoreDeepLinkingParams(Intent intent)
        {
            if (intent?.Extras?.KeySet() != null && intent.Extras != null)
            {
                // Keys come from the Bundle's key set, so they are unique and ToDictionary cannot
                // throw on duplicates.
                var deepLinkingParams = intent.Extras.KeySet()
                    .ToDictionary(k => k, k => intent.Extras.GetString(k));

                if (deepLinkingParams.Any())
                {
                    PushNotificationCustomParamsProvider.Instance.NavigationRequested = true;
                    PushNotificationCustomParamsProvider.Instance.Save(deepLinkingParams);
                    
                    TrackingAppCenterService.TrackPushNotificationStatic(GetType().Name, "StoreDeepLinkingParams");
                }
            }
        }

        // Returns whether the deep-link service handled the intent's URI and whether the link is
        // an app shortcut; an intent with no data, or a container that is not ready, gives (false,
        // false).
        private (bool resultHandle, bool isAppShortCutLink) InitDeepLinkScheme(Intent intent)
        {
            if (intent?.Data != null)
            {
                var link = intent.Data.ToString();

                var deepLinkSchemeService = Container?.Resolve<IDeepLinkSchemeService>();
                var handle = deepLinkSchemeService?.Handle(new Uri(link)) ?? false;
                var appShortcutLink = deepLinkSchemeService?.IsAppShortcutLink(link) ?? false;
                
                return (handle, appShortcutLink);
            }

            return (false, false);
        }

        void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Non-Exception objects thrown from other runtimes are not reported.
            if (e.ExceptionObject is Exception ex)
            {
                // The properties mark the report as unhandled and record whether the runtime is
                // terminating.
                var dic = new Dictionary<string, string>
                {
                    {"Type", nameof(CurrentDomainOnUnhandledException)},
                    {"Handled", "False"},
                    {"IsTerminating", e.IsTerminating.ToString()}
                };

                TrackingAppCenterService.TrackErrorStatic(ex, dic);
            }
        }

        void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Records whether the task exception had already been observed when the event fired.
            Dictionary<string, string> dic =
                new Dictionary<string, string>
                {
                    { "Type", nameof(TaskSchedulerOnUnobservedTaskException) }, { "Observed", e.Observed.ToString() }
                };
            TrackingAppCenterService.TrackErrorStatic(e.Exception, dic);
        }

        void InitBraze()
        {
            // Comparing with true treats a missing provider, Braze settings or flag value as
            // disabled, so Braze is initialized only when some Braze switch is on.
            if (Container?.Resolve<IFeatureSwitchProvider>()?.Braze?.IsAnySwitchEnabled == true)
            {
                Container?.Resolve<IBrazeService>()?.Init();
            }
        }
        #endregion Helper Methods
    }
}
