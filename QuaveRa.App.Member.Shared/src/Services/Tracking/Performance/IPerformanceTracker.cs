/*
 * Records timings for page navigation, API calls and named events. Each start call returns a Guid
 * tracking id, which the matching end or abort call takes. Page navigation is the exception: it
 * ends and aborts by page name. Event starts come in UI-thread and background-thread forms, named
 * by string or by a PerformanceTrackingEvents value.
 */
using System;
using System.Collections.Generic;
using QuaveRa.App.Common.Tracking;
using QuaveRa.App.Member.Shared.Helpers.Connectivity;

namespace QuaveRa.App.Member.Shared.Services.Tracking.Performance
{
    public interface IPerformanceTracker
    {
        /// <summary>
        /// The connection helper has a setter, so it can be assigned after the tracker exists.
        /// </summary>
        IActiveConnectionHelper ActiveConnectionHelper { get; set; }

        /// <summary>
        /// Start takes a list of possible destinations because the page actually reached is only
        /// named later, in RecordPageNavigationEnd.
        /// </summary>
        Guid RecordPageNavigationStart(string origin, List<string> possibleDestinations);

        // This is here if the navigation request fails
        void AbortPageNavigation(string origin);

        void RecordPageNavigationEnd(string destination);

        // trackingId is here to support multiple concurrent requests to the same endpoint.
        Guid RecordApiCallStart(string endpointName, Guid? trackingId = null);

        /// <summary>
        /// Abort and end take the Guid returned by RecordApiCallStart; the end call also records an
        /// ApiCallDataSource.
        /// </summary>
        void AbortApiCall(Guid trackingId);

        void RecordApiCallEnd(Guid trackingId, ApiCallDataSource dataSource);

        /// <summary>
        /// Only UI-thread starts have a string-name overload; background-thread starts take the
        /// enum alone.
        /// </summary>
        Guid RecordEventStartOnUiThread(string eventName);

        Guid RecordEventStartOnBgThread(PerformanceTrackingEvents eventName);

        Guid RecordEventStartOnUiThread(PerformanceTrackingEvents eventName);

        void AbortEvent(Guid trackingId);

        void RecordEventEnd(Guid trackingId);

        void ClearAllData();
    }

    /// <summary>
    /// Named steps of app start-up and the initial loading page, passed to the RecordEventStart
    /// methods. The values carry implicit numbers by position, so inserting one in the middle
    /// renumbers every value after it. Any stored or compared numeric value would then shift.
    /// </summary>
    public enum PerformanceTrackingEvents
    {
        SplashActivityOnCreate,
        SplashActivityStartMainActivity,
        MainActivityAppConfigInit,
        MainActivityCheckFirebase,
        MainActivityOnCreate,
        MainActivityXamarinEssentialsInit,
        AppLaunchXamarinFormsInit,
        AppLaunchZXingInit,
        MainActivityXamarinMediaManagerInit,
        AppLaunchShortcutsInit,
        InitialLoadPageLoadBackgroundTasks,
        AppLaunchBrazeInit,
        AppLaunchFfImageLoadingInit,
        MainActivityDeepLinkSchemeInit,

        // InitialLoadPage LoadDataAsync - start
        InitialLoadPageUrlServiceLoadDataAsync,
        /// <summary>
        /// Like the entries around it, this is timed as its own event, so each loading step can be
        /// measured separately.
        /// </summary>
        InitialLoadPageHasValidAuthTokenAsync,
        InitialLoadPageCheckIfDataAvailableFromCacheOrApiAsync,
        InitialLoadPageCheckForSystemChangesAsync,
        InitialLoadPageSetCurrentMember,
        InitialLoadPagePublishEmbeddedBrowserSession,
        InitialLoadPageSetGymOfInterest,
        InitialLoadPageCheckAppShortcutsEnabled,
        InitialLoadPageGetDeepLinkPath,
        InitialLoadPageDownloadBackupQrCodeAsync,
        InitialLoadPageResourcesTask,
        InitialLoadPageMessagingTask,
        InitialLoadPageMembershipTask,
        InitialLoadPageSessionTask,
        InitialLoadPageWaitForSessionTasks,
        InitialLoadPageWhichSurveyPageShouldBeShown,

        // Landed on the HomeTabPage on fresh install
        HomeTabPageOnNavigatedTo,

        /// <summary>
        /// Entries after the initial-load group are not grouped by phase, so a new value's position
        /// says nothing about when it runs.
        /// </summary>
        AppDelegateAudioSessionInit,

        AppSyncFusionInit,
        MainActivityConfigureTabbar,
        MainActivityConfigureToolbar,
        AppCenterTracking,
        MainActivityStoreDeepLinkParams,

        AppLaunchSetCulture,

        MainActivityScreenshotObserverInit,
        MainActivitySubscribeToExceptions,
        AppConfigureNodaTime,
        AppRegisterDependencies,

        AppOnStart,

        AppRegisterSyncFusionLicence,
        AppInitializeComponent,
        AppSubscribeToNavigateToInitialLoadingPageEvent,
        AppDelegateSetUserAgent,

        // Steps the Android main activity records.
        AppLaunchEvent,
        /// <summary>
        /// The Android main-activity steps repeat themes from earlier entries, such as Braze and
        /// forms initialization, under separate values, so both sets can be recorded independently.
        /// </summary>
        AppLaunchEventMainActivity,
        BaseOnCreate,
        CheckFirebase,
        InitAppShortcut,
        InitBraze,
        InitForms,
        LoadUINextLaunch,
        PlatformInit,
        ZxingNetMobileInit,
    }
}
