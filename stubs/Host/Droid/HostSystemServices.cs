// Stand-ins for Android's system services: network state, screen brightness and wake lock, display metrics, TalkBack, drawable lookup, background tasks, user registration, and the host-lookup error (Java's UnknownHostException).
using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Handlers;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Helpers.Images;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.Host.Platform;

namespace QuaveRa.Host.Droid
{
    /// <summary>One object answers both APIs' question: is the device online (HostDevice.IsOnline).</summary>
    public class ConnectionService : QuaveRa.Api.Contracts.Interfaces.IConnectionService, QuaveRa.Training.Api.Contracts.IConnectionService
    {
        public bool InternetAccessAvailable() => HostDevice.IsOnline;
    }

    /// <summary>The window's brightness (null: the system's) and whether the screen may sleep; sleep comes back after the configured minutes.</summary>
    public class DisplayService : BaseDisplayService, IDisplayService
    {
        private bool _sleepEnabled = true;

        public DisplayService(ITimerService timerService, IAppConfiguration appConfiguration) : base(timerService, appConfiguration)
        {
        }

        public float? Brightness { get; private set; }

        public override bool SleepEnabled
        {
            get => _sleepEnabled;
            set
            {
                _sleepEnabled = value;
                if (value)
                {
                    CancelSleepDisabledTimer();
                }
                else
                {
                    StartSleepDisabledTimer();
                }
            }
        }

        public void SetBrightness(float brightness) => Brightness = brightness;

        public void ResetBrightness() => Brightness = null;
    }

    /// <summary>The host phone's screen in pixels.</summary>
    public class DisplayMetricsService : IDisplayMetricsService
    {
        public double HeightInPixels => Xamarin.Forms.Device.Info.PixelScreenSize.Height;

        public double WidthInPixels => Xamarin.Forms.Device.Info.PixelScreenSize.Width;
    }

    /// <summary>TalkBack is off.</summary>
    public class AccessibilityService : IAccessibilityService
    {
        public bool IsVoiceOverEnabled() => false;
    }

    /// <summary>The host packages no drawables, so no brand-specific image exists.</summary>
    public class ImageChecker : IImageChecker
    {
        public bool DoesImageExist(string image) => false;
    }

    /// <summary>The process is never suspended here, so a background task is never cut short.</summary>
    public class BackgroundTaskService : IBackgroundTaskService
    {
        public object BeginTask(Action actionWhenCancelled) => Guid.NewGuid();

        public void EndTask(object taskId)
        {
        }
    }

    /// <summary>Hands the signed-in member to the analytics (sent with every event) and to Braze.</summary>
    public class UserRegistrationService : IUserRegistrationService
    {
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly IBrazeService _brazeService;

        public UserRegistrationService(ITrackingAppCenterService trackingAppCenterService, IBrazeService brazeService)
        {
            _trackingAppCenterService = trackingAppCenterService;
            _brazeService = brazeService;
        }

        public void RegisterUser(UserRegistrationData userRegistrationData)
        {
            _trackingAppCenterService.SetUser(userRegistrationData);
            _brazeService.Login(userRegistrationData.CompoundMemberId);
        }
    }

    /// <summary>A host name that could not be looked up (.NET reports it as a SocketException HostNotFound inside an HttpRequestException) shows the "UnavailableConnection" toast.</summary>
    public class UnknownHostErrorHandler : ErrorHandlerBase<HttpRequestException>
    {
        public UnknownHostErrorHandler(IErrorMessageHelper errorMessageHelper, IDialogService dialogService,
                                       IPopupDialogService popupDialogService, ILogoutService logoutService)
            : base(errorMessageHelper, dialogService, popupDialogService, logoutService)
        {
        }

        public override int Order => 10;

        public override Task<bool> CanHandleAsync(Exception ex)
            => Task.FromResult(ex is HttpRequestException { InnerException: SocketException { SocketErrorCode: SocketError.HostNotFound } });

        public override Task<ErrorResult> HandleExceptionAsync(Exception ex) => Task.FromResult(DisplayTranslatedToast("UnavailableConnection"));
    }
}
