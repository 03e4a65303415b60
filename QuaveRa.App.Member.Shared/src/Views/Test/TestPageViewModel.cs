/*
 * A view model for the test page that adds no state or behaviour of its own to ViewModelBase; its
 * only work is handing the shared view-model services to the base constructor.
 */
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using QuaveRa.App.Member.Shared.Services.System;

namespace QuaveRa.App.Member.Shared.Views.Test
{
    public class TestPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Any caller must supply all twelve dependencies, though only baseViewModelServices is
        /// passed on and the body is empty.
        /// </summary>
        public TestPageViewModel(
            IAuthTokenStorageService authTokenStorageService,
            ICultureService cultureService,
            ILogoutService logoutService,
            ISystemChangeService versionChangeService,
            IPushNotificationRegistrationService pushNotificationRegistrationService,
            ICommonFeatureSwitchService commonFeatureSwitchService,
            IUserRegistrationService userRegistrationService,
            ITrackingAppCenterService trackingAppCenterService,
            IHttpClientProvider httpClientProvider,
            IAppDeviceService appDeviceService,
            IPushNotificationNavigationService pushNotificationNavigationService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
        }
    }
}
