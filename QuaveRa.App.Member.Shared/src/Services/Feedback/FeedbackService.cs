/*
 * Sends member feedback to the feedback client with details of the app and device attached.
 * SendFeedbackAsync wraps the category, rating and message in a request and fills the device
 * section through the private helpers. Those helpers map Prism device values onto the API's enums
 * and build the version string from the build id and the version name.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Helpers.AppVersion;
using QuaveRa.App.Member.Shared.Services.Platform;
using Xamarin.Forms;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Services.Feedback
{
    public class FeedbackService : IFeedbackService
    {
        private readonly IAppDeviceService _appDeviceService;
        private readonly Prism.Services.IDeviceService _deviceService;
        private readonly IFeedbackClient _feedbackClient;
        private readonly IAppVersionHelper _appVersionHelper;

        public FeedbackService(IAppDeviceService appAppDeviceService, Prism.Services.IDeviceService deviceService, IFeedbackClient feedbackClient, IAppVersionHelper appVersionHelper)
        {
            _appVersionHelper = appVersionHelper;
            _appDeviceService = appAppDeviceService;
            _deviceService = deviceService;
            _feedbackClient = feedbackClient;
        }

        /// <summary>
        /// Only the tablet idiom maps to Tablet; every other idiom, including desktop or unknown,
        /// is reported as Phone.
        /// </summary>
        private DeviceFormat GetFeedbackDevice()
            => _deviceService.Idiom == TargetIdiom.Tablet ? DeviceFormat.Tablet : DeviceFormat.Phone;

        /// <summary>
        /// Only Android maps to Android; any other platform is reported as iOS.
        /// </summary>
        private RuntimePlatform GetFeedbackPlatform()
            => _deviceService.RuntimePlatform == global::Prism.AppModel.RuntimePlatform.Android
                ? RuntimePlatform.Android
                : RuntimePlatform.Ios;

        /// <summary>
        /// Returns the client's submit task directly, so any failure from it reaches the caller.
        /// </summary>
        public Task SendFeedbackAsync(FeedbackCategory category, FeedbackRating rating, string message)
            => _feedbackClient.SubmitMemberFeedbackAsync(new FeedbackRequestData
            {
                AppDeviceDetails = new AppDeviceData
                {
                    AppVersion = GetFeedbackAppVersion(),
                    DeviceFormat = GetFeedbackDevice(),
                    DeviceName = _appDeviceService.GetDeviceModel(),
                    RunTimePlatform = GetFeedbackPlatform(),
                },
                Category = category,
                Message = message,
                Rating = rating,
            });

        private string GetFeedbackAppVersion()
        {
            var appVersion = _appVersionHelper.GetVersionNumber(_appDeviceService.GetAppBuildId(), _appDeviceService.GetAppVersionName());

            return appVersion;
        }
    }
}
