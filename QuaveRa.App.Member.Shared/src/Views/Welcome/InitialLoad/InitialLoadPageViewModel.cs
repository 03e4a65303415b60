/*
 * Works out where the app goes at startup and prepares session state on the way. On arrival it
 * loads feature switches and URL data, then checks for a mandatory upgrade and a stored auth token
 * at the same time. From there it sends the user to the upgrade page, the promo page or the login
 * page, or it starts a background sequence once member details are returned. That sequence does
 * three things in order: it refetches the member after a version or culture change, registers the
 * user and tags the shared HTTP client's User-Agent. It then shows a blocked page to suspended
 * members, or runs gym-of-interest, session data, shortcut and deep-link work in parallel before
 * navigating. Exceptions go through the error handler and end on the login page, and performance
 * events time most stages.
 */
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using AutoMapper;
using Prism.Navigation;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppUpgrade.Services;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.AppVersion;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using QuaveRa.App.Member.Shared.Services.AppShortcuts;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Configuration;
using QuaveRa.App.Member.Shared.Services.Feedback;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Services.Member;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using QuaveRa.App.Member.Shared.Services.System;
using QuaveRa.App.Member.Shared.Services.Tracking;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Views.Welcome.InitialLoad
{
    [ResourceClass(Category = "InitialLoadPageText")]
    public class InitialLoadPageViewModel : ViewModelBase
    {
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly ICultureService _cultureService;
        private readonly ILogoutService _logoutService;
        private readonly ISystemChangeService _systemChangeService;
        private readonly IUserRegistrationService _userRegistrationService;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly IPushNotificationNavigationService _pushNotificationNavigationService;
        private readonly IPushNotificationRegistrationService _pushNotificationRegistrationService;
        private readonly IAppShortcutService _appShortcutService;
        private readonly ICommonFeatureSwitchService _commonFeatureSwitchService;
        private readonly IHttpClientProvider _httpClientProvider;
        private readonly IAppDeviceService _appDeviceService;
        private readonly IAppStoreFeedbackService _appStoreFeedbackService;
        private readonly IMessagingService _messagingService;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IMapper _mapper;
        private readonly IQrCodeService _qrCodeService;
        private readonly IResourceMetadataService _resourceMetadataCache;
        private readonly IOnboardingService _onboardingService;
        private readonly IAppVersionHelper _appVersionHelper;
        private readonly IUrlService _urlService;
        private readonly IEmbeddedBrowserTrackingService _embeddedBrowserTrackingService;
        private readonly ITokenValidationService _tokenValidationService;
        private readonly IMandatoryUpgradeService _mandatoryUpgradeService;
        private readonly IDynamicConfigService _dynamicConfigService;
        private readonly IBrazeService _braze;
        private readonly IPushNotificationConsumerService _pushNotificationConsumerService;

        /// <summary>
        /// Started in OnNavigatedToAsync just before the background work is handed off, and ended
        /// in LoadBackgroundTasks right before navigation. It is a field because the measured span
        /// crosses that fire-and-forget boundary. Only the non-suspended path ends it.
        /// </summary>
        private Guid _loadBackgroundTasksTrackingId;

        public InitialLoadPageViewModel(
            ICachedMemberClient memberClient,
            ICachedMembershipClient membershipClient,
            ICultureService cultureService,
            ILogoutService logoutService,
            ISystemChangeService versionChangeService,
            IAppShortcutService appShortcutService,
            IPushNotificationRegistrationService pushNotificationRegistrationService,
            ICommonFeatureSwitchService commonFeatureSwitchService,
            IUserRegistrationService userRegistrationService,
            ITrackingAppCenterService trackingAppCenterService,
            IPushNotificationNavigationService pushNotificationNavigationService,
            IHttpClientProvider httpClientProvider,
            IAppDeviceService appDeviceService,
            IAppStoreFeedbackService appStoreFeedbackService,
            IMessagingService messagingService,
            IMemberSettingsProvider memberSettingsProvider,
            IMapper mapper,
            IQrCodeService qrCodeService,
            IResourceMetadataService resourceMetadataCache,
            IOnboardingService onboardingService,
            IAppVersionHelper appVersionHelper,
            IUrlService urlService,
            IViewModelBaseServices baseViewModelServices,
            IEmbeddedBrowserTrackingService embeddedBrowserTrackingService,
            IPopupDialogService popupDialogService,
            ITokenValidationService tokenValidationService,
            IMandatoryUpgradeService mandatoryUpgradeService,
            IDynamicConfigService dynamicConfigService,
            IBrazeService braze,
            IPushNotificationConsumerService pushNotificationConsumerService)
            : base(baseViewModelServices)
        {
            _memberClient = memberClient;
            _membershipClient = membershipClient;
            _cultureService = cultureService;
            _logoutService = logoutService;
            _appShortcutService = appShortcutService;
            _systemChangeService = versionChangeService;
            _userRegistrationService = userRegistrationService;
            _trackingAppCenterService = trackingAppCenterService;
            _pushNotificationNavigationService = pushNotificationNavigationService;
            _pushNotificationRegistrationService = pushNotificationRegistrationService;
            _commonFeatureSwitchService = commonFeatureSwitchService;
            _httpClientProvider = httpClientProvider;
            _appDeviceService = appDeviceService;
            _appStoreFeedbackService = appStoreFeedbackService;
            _messagingService = messagingService;
            _memberSettingsProvider = memberSettingsProvider;
            _mapper = mapper;
            _qrCodeService = qrCodeService;
            _resourceMetadataCache = resourceMetadataCache;
            _onboardingService = onboardingService;
            _appVersionHelper = appVersionHelper;
            _urlService = urlService;
            _embeddedBrowserTrackingService = embeddedBrowserTrackingService;
            _tokenValidationService = tokenValidationService;
            _mandatoryUpgradeService = mandatoryUpgradeService;
            _dynamicConfigService = dynamicConfigService;
            _braze = braze;
            _pushNotificationConsumerService = pushNotificationConsumerService;

            // The popup dialog service is not kept as a field; it only receives the navigation
            // helper from the shared base services here.
            popupDialogService.SetNavigationHelper(baseViewModelServices.NavigationHelper);

            // LoadBackgroundTasks sets this to true and clears it on the UI thread after it has
            // navigated.
            IsBusy = false;
        }

        /// <summary>
        /// Passed as the channel name when ConfigurePushNotifications initialises push
        /// registration.
        /// </summary>
        [ResourceString]
        private readonly string _pushNotificationClassesChannelName;

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // Awaited first because ConfigureAppShortcutsLinks reads the FeatureSwitchProvider gym
            // access flags on every path below.
            await PopulateFeatureSwitches();

            var trackingId = PerformanceTracker.RecordEventStartOnUiThread(PerformanceTrackingEvents.InitialLoadPageUrlServiceLoadDataAsync);
            // The load is not awaited, so this timed event only covers starting it; URL data may
            // still be loading when the checks below run.
            _urlService.LoadDataAsync();
            PerformanceTracker.RecordEventEnd(trackingId);

            try
            {
                trackingId = PerformanceTracker.RecordEventStartOnUiThread(PerformanceTrackingEvents.InitialLoadPageHasValidAuthTokenAsync);
                
                // Both tasks are started before anything is awaited, so the upgrade check and the
                // token check run at the same time. Their Result values are read only after the
                // combined wait.
                var isUpgradeRequiredTask = _mandatoryUpgradeService.IsUpgradeRequiredAsync();
                var hasAuthTokenTask = _tokenValidationService.HasAuthTokenAsync();

                await FireAndForgetStatusHelper.WhenAll(isUpgradeRequiredTask, hasAuthTokenTask);
                
                PerformanceTracker.RecordEventEnd(trackingId);

                // The upgrade takes precedence: returning here skips the Braze and push consumer
                // initialisation and ignores the token result.
                if (isUpgradeRequiredTask.Result)
                {
                    await OnNavigateRootRequest("MandatoryUpgradePage");

                    return;
                }
              
                var hasAuthToken = hasAuthTokenTask.Result;

                // These run once per arrival, on both the signed-out and signed-in paths, but only
                // when no upgrade is required.
                _braze.Init();
                _pushNotificationConsumerService.Init();

                //If no valid access token
                if (!hasAuthToken)
                {
                    // A user who is not signed in gets shortcuts removed, because passing false
                    // forces the remove branch whatever the feature switches say.
                    await ConfigureAppShortcutsLinks(false);

                    await OnNavigateRootRequest("BrandPromoPage");
                }
                else
                {
                    trackingId = PerformanceTracker.RecordEventStartOnUiThread(PerformanceTrackingEvents.InitialLoadPageCheckIfDataAvailableFromCacheOrApiAsync);
                    // A null result here is treated as the API being unavailable (see the else
                    // branch), not as a signed-out user.
                    var memberDetails = await _memberClient.GetMemberDetailsAsync();
                    if (memberDetails != null)
                    {
                        PerformanceTracker.RecordEventEnd(trackingId);
                        // LoadBackgroundTasks is fired without being awaited, so this method
                        // returns while loading continues. LoadBackgroundTasks does the final
                        // navigation itself.
                        _loadBackgroundTasksTrackingId = PerformanceTracker.RecordEventStartOnUiThread(PerformanceTrackingEvents.InitialLoadPageLoadBackgroundTasks);

                        //Populate system changes, member, system sessions, push notifications
                        FireAndForgetStatusHelper.Run(
                            ExecuteAsNewTaskAsync(async () => { await LoadBackgroundTasks(memberDetails); })
                        );
                    }
                    else
                    {
                        PerformanceTracker.RecordEventEnd(trackingId);
                        // A stored token with no member details ends the session before login is
                        // shown.
                        await _logoutService.LogoutAsync(true);

                        // Tells the login page that it was reached because member details could
                        // not be loaded.
                        var navParam = new NavigationParameters
                        {
                            {"IsApiInMaintenanceMode", true}
                        };

                        await OnNavigateRequest("MemberLoginPage", navParam);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures in the upgrade check, the token check, the member lookup and the
                // navigation calls above.
                await HandleException(ex);
            }
        }

        private async Task PopulateFeatureSwitches()
        {
            // Awaited strictly in sequence: the config service is initialised with the member
            // client and refreshed before FeatureSwitchProvider populates, so the provider sees
            // refreshed values.
            await _dynamicConfigService.Initialise(_memberClient);
            await _dynamicConfigService.RefreshAsync();
            await FeatureSwitchProvider.PopulateFeatureSwitchesAsync();
        }

        private async Task HandleException(Exception ex)
        {
            // Any result other than ErrorResult.True logs the user out first. Login is shown in
            // either case, so every handled exception leaves the startup page.
            var result = await ErrorHandler.HandleExceptionAsync(ex);
            if (result != ErrorResult.True)
            {
                await _logoutService.LogoutAsync(true);
            }

            await NavigateToLoginPage();
        }

        private async Task LoadBackgroundTasks(MemberDetails member)
        {
            // Set on the background thread at the start; it is cleared only inside the UI-thread
            // block after navigation.
            IsBusy = true;

            try
            {
                //If system changes double check member details
                var trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageCheckForSystemChangesAsync);
                // A true result means the recorded version or culture changed. The member is
                // fetched again so that registration, the suspension check and the gym setting use
                // fresh details.
                if (await CheckForSystemChangesAsync())
                {
                    member = await _memberClient.GetMemberDetailsAsync();
                }

                PerformanceTracker.RecordEventEnd(trackingId);
                trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageSetCurrentMember);
                // Runs before the suspension check, so suspended members are registered and get
                // the User-Agent tags too.
                SetCurrentMember(member);
                PerformanceTracker.RecordEventEnd(trackingId);
                trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPagePublishEmbeddedBrowserSession);
                
                //Embedded browser tracking is not required but must be done in background thread to be able to call CookieManager.SyncCookies()
                FireAndForgetStatusHelper.Run(
                    Task.Run(async () => { await _embeddedBrowserTrackingService.PublishSessionAsync(); })
                );
                
                // This only times dispatching the session publish, which keeps running after this
                // point.
                PerformanceTracker.RecordEventEnd(trackingId);

                // If suspended, return to blocked member page
                if (IsMemberSuspended(member))
                {
                    // Shortcuts are removed before the blocked page is shown, so a suspended
                    // member cannot reach gym access from the launcher.
                    await ConfigureAppShortcutsLinks(false);
                    await ShowSuspendedPage(member);
                }
                else
                {
                    //set gym of interest to home gym if not set
                    trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageSetGymOfInterest);
                    // Each Task.Run starts work right away. The timed events around these starts
                    // therefore measure dispatch only, and the real wait is the WhenAll below.
                    var setGymOfInterestTask = Task.Run(async () => { await SetGymOfInterest(member); });

                    PerformanceTracker.RecordEventEnd(trackingId);

                    // Session data loading runs in parallel with the gym, shortcut and deep-link
                    // tasks.
                    var sessionTasks = Task.Run(async () => { await StartsSessionTasks(); });

                    trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageCheckAppShortcutsEnabled);
                    var appShortcutTask = Task.Run(async () => { await CheckAppShortcutsEnabled(member); });
                    PerformanceTracker.RecordEventEnd(trackingId);
                    
                    trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageGetDeepLinkPath);
                    // The deep-link path is the only result that is used after the wait; the other
                    // three tasks are awaited only so they finish first.
                    var navigationPathTask = Task.Run(async () => await GetDeepLinkPath());
                    PerformanceTracker.RecordEventEnd(trackingId);

                    // Navigation waits for all four tasks, so the first page sees the gym setting,
                    // session data and shortcuts in place.
                    await FireAndForgetStatusHelper.WhenAll(setGymOfInterestTask, sessionTasks,
                        appShortcutTask, navigationPathTask);

                    // A null or whitespace path means no push notification deep link. For example,
                    // a null path with a survey result of null ends up as "HomeTabPage", while a
                    // non-null survey page name is used as it stands.
                    var navigationPath = navigationPathTask.Result;
                    var isDeepLink = true;
                    if (string.IsNullOrWhiteSpace(navigationPath))
                    {
                        isDeepLink = false;
                        //Redirect to survey
                        trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageWhichSurveyPageShouldBeShown);
                        navigationPath = await _onboardingService.WhichSurveyPageShouldBeShown();
                        PerformanceTracker.RecordEventEnd(trackingId);

                        //Default to existing behaviour
                        navigationPath ??= "HomeTabPage";
                    }

                    // Only a real deep link clears all performance data. The overall event is
                    // ended on the next line after the clear.
                    if (isDeepLink)
                    {
                        PerformanceTracker.ClearAllData();
                    }

                    PerformanceTracker.RecordEventEnd(_loadBackgroundTasksTrackingId);
                    // Navigation, enabling popups and clearing IsBusy run together on the UI
                    // thread after all background work is done.
                    await ExecuteOnUIThreadAsync(
                        async () =>
                        {
                            await OnNavigateRequest(navigationPath);
                            EnablePopupMessages();
                            IsBusy = false;
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                // Any failure during background loading, including in the awaited parallel tasks,
                // ends in HandleException and so on the login page.
                await HandleException(ex);
            }
        }

        /// <summary>
        /// Either condition alone counts as suspended. For example, a member with status Active but
        /// any SuspendedReason other than NotSuspended is treated as suspended.
        /// </summary>
        private static bool IsMemberSuspended(MemberDetails member)
        {
            return member.SuspendedReason != SuspendedReason.NotSuspended ||
                   member.MemberStatus == MemberStatus.Suspended;
        }

        /// <summary>
        /// Frozen members count as active here, so they keep their app shortcuts.
        /// </summary>
        private static bool IsMemberActive(MemberDetails member)
        {
            return member.MemberStatus == MemberStatus.Active ||
                   member.MemberStatus == MemberStatus.Frozen;
        }

        /// <summary>
        /// Active and frozen members get shortcuts added only if both gym access feature switches
        /// are also on; everyone else has them removed.
        /// </summary>
        private Task CheckAppShortcutsEnabled(MemberDetails member)
        {
            return ConfigureAppShortcutsLinks(IsMemberActive(member));
        }

        /// <summary>
        /// The backup QR code download is fire-and-forget and is not waited for. The other four
        /// loads start together and are awaited as one group, so only the final timed event
        /// measures real waiting.
        /// </summary>
        private async Task StartsSessionTasks()
        {
            var trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageDownloadBackupQrCodeAsync);
            FireAndForgetStatusHelper.Run(DownloadBackupQrCodeAsync());
            PerformanceTracker.RecordEventEnd(trackingId);
            
            trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageResourcesTask);
            // The resources, messaging, membership and session calls are started without awaiting
            // so they overlap.
            var resourcesTask = _resourceMetadataCache.InitializeResourceMetadata();
            PerformanceTracker.RecordEventEnd(trackingId);
            
            trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageMessagingTask);
            var messagingTask = _messagingService.RefreshAsync();
            PerformanceTracker.RecordEventEnd(trackingId);
            
            trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageMembershipTask);
            var membershipTask = _membershipClient.GetMembershipOptionsAsync();
            PerformanceTracker.RecordEventEnd(trackingId);

            trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageSessionTask);
            var sessionTask = _appStoreFeedbackService.LogAppSession();
            PerformanceTracker.RecordEventEnd(trackingId);

            trackingId = PerformanceTracker.RecordEventStartOnBgThread(PerformanceTrackingEvents.InitialLoadPageWaitForSessionTasks);
            await FireAndForgetStatusHelper.WhenAll(
                resourcesTask, membershipTask, messagingTask, sessionTask);
            PerformanceTracker.RecordEventEnd(trackingId);
        }

        /// <summary>
        /// Push registration is awaited before the path is read. Reset is called right after
        /// reading, whether or not a path was found.
        /// </summary>
        private async Task<string> GetDeepLinkPath()
        {
            await ConfigurePushNotifications();
            var path = await _pushNotificationNavigationService.GetPathAndPrepareDataAsync();
            _pushNotificationNavigationService.Reset();
            if (!string.IsNullOrWhiteSpace(path))
            {
                // Tracking happens only when a non-blank path was found.
                _trackingAppCenterService.TrackPushNotification(GetType().Name, "DeepLink", null, path);
            }

            return path;
        }

        /// <summary>
        /// Uses root navigation and passes both the reason and the status, because either one can
        /// mark the member as suspended.
        /// </summary>
        private async Task ShowSuspendedPage(MemberDetails member)
        {
            await ExecuteOnUIThreadAsync(async () =>
            {
                var navParam = new NavigationParameters
                {
                    {"MemberBlockedReason", member.SuspendedReason},
                    {"MemberStatus", member.MemberStatus}
                };
                await OnNavigateRootRequest("BlockedMemberPage", navParam);
            });
        }

        private async Task ConfigurePushNotifications()
        {
            // With push notifications switched off, no registration happens; GetDeepLinkPath still
            // asks the navigation service for a path.
            if (!_commonFeatureSwitchService.EnablePushNotifications) return;

            //NOTE: Cannot call Xamarin.Forms plugin on background thread! SHOULD CONFIGURE AWAIT FALSE
            await ExecuteOnUIThreadAsync(async () =>
            {
                // Runs on the UI thread, as the existing note requires. ConfigureAwait(false) lets
                // the continuation after this await run on any thread.
                await _pushNotificationRegistrationService.InitialiseAsync(
                    "QuaveRa.App.Member.Classes",
                    _pushNotificationClassesChannelName);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Shortcuts are added only when the QR code FAB flag, the widget flag and gymAccess are
        /// all true; any false value removes them. The default of true goes unused, because every
        /// caller here passes a value.
        /// </summary>
        private async Task ConfigureAppShortcutsLinks(bool gymAccess = true)
        {
            await ExecuteOnUIThreadAsync(async () =>
            {
                // For example, gymAccess true with ShowWidget false still takes the remove branch.
                if (!FeatureSwitchProvider.Gym.Access.ShowQRCodeFAB || !FeatureSwitchProvider.Gym.Access.ShowWidget || !gymAccess)
                {
                    await _appShortcutService.RemoveShortcutsAsync();
                    return;
                }

                await _appShortcutService.AddShortcutsAsync();
            });
        }

        private Task<bool> CheckForSystemChangesAsync()
        {
            // The version string is built from the build id and version name. Together with the
            // current culture it is handed to the change service, whose bool result decides
            // whether member details are fetched again.
            var versionName = _appVersionHelper.GetVersionNumber(_appDeviceService.GetAppBuildId(), _appDeviceService.GetAppVersionName());
            var culture = _cultureService.CurrentCulture;

            return _systemChangeService
                .Version(versionName)
                .Culture(culture)
                .UpdateAsync();
        }

        private void SetCurrentMember(MemberDetails member)
        {
            // The mapped registration data also supplies the ExternalId used to tag HTTP requests.
            var data = _mapper.Map<UserRegistrationData>(member);
            _userRegistrationService.RegisterUser(data);

            SetClientUserAgent(data.ExternalId.ToString());
        }

        private async Task SetGymOfInterest(MemberDetails member)
        {
            var memberSettings = await _memberSettingsProvider.GetSettingsAsync();
            // A gym id of 0 counts as unset; the member's home gym is only written in that case,
            // so an existing choice is never overwritten.
            if (memberSettings.GymIdOfInterest == 0)
            {
                await _memberSettingsProvider.UpdateSettingsAsync(s => s.GymIdOfInterest = member.HomeGym.Id);
            }
        }

        private void SetClientUserAgent(string id)
        {
            // Add appends to the shared client's default User-Agent, so each call adds three more
            // product tokens. For example, one call yields "QuaveRaMemberApp/{build}
            // ExternalId/{id} OS/{os}". ProductHeaderValue throws FormatException for values that
            // are not valid HTTP tokens, and the catch in LoadBackgroundTasks handles that.
            var httpClientProvider = _httpClientProvider.GetHttpClient();
            httpClientProvider.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(
                new ProductHeaderValue("QuaveRaMemberApp", _appDeviceService.GetAppBuildId())));
            httpClientProvider.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(
                new ProductHeaderValue("ExternalId", id)));
            httpClientProvider.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(
                new ProductHeaderValue("OS", _appDeviceService.GetOs())));
        }

        private Task DownloadBackupQrCodeAsync()
        {
            // Wrapped in ExecuteAsNewTaskAsync and run with CancellationToken.None, so leaving the
            // page does not cancel the download.
            return ExecuteAsNewTaskAsync(async () =>
            {
                await _qrCodeService.DownloadBackupQrCodeAsync(System.Threading.CancellationToken.None);
            });
        }
    }
}
