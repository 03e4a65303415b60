/*
 * Opens a chat with the service on Facebook, Twitter or WhatsApp through the launcher service.
 * Each method tries the native app first and falls back to the website when a launch reports
 * failure.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Services.Launch;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Feedback
{
    public class SocialMediaFeedbackService : ISocialMediaFeedbackService
    {
        private readonly IThirdPartyLauncherService _thirdPartyLauncherService;

        public bool IsMessengerInstalled => _thirdPartyLauncherService.IsInstalled(WellKnownThirdParty.MessengerApp);

        public SocialMediaFeedbackService(IThirdPartyLauncherService thirdPartyLauncherService)
        {
            _thirdPartyLauncherService = thirdPartyLauncherService;
        }

        public async Task InitiateChatWithQuaveRaViaFacebookAsync()
        {
            var launched = false;

            // Messenger is tried only when it is installed. Otherwise, or if its launch fails, the
            // Facebook app is tried, and then the Facebook website.
            if (IsMessengerInstalled)
            {
                launched = await _thirdPartyLauncherService.LaunchAsync(WellKnownThirdParty.MessengerApp);
            }

            if (!launched)
            {
                launched = await _thirdPartyLauncherService.LaunchAsync(WellKnownThirdParty.FacebookApp);
            }

            if (!launched)
            {
                // The website launch is the final step, and its result is ignored.
                await _thirdPartyLauncherService.LaunchAsync(WellKnownThirdParty.FacebookWebsite);
            }
        }

        public async Task InitiateChatWithQuaveRaViaTwitterAsync()
        {
            // Twitter and WhatsApp have no installed check; the app launch's result alone decides
            // whether the website is opened.
            var launched = await _thirdPartyLauncherService.LaunchAsync(WellKnownThirdParty.TwitterApp);
            if (!launched)
            {
                await _thirdPartyLauncherService.LaunchAsync(WellKnownThirdParty.TwitterWebsite);
            }
        }

        public async Task InitiateChatWithQuaveRaViaWhatsAppAsync()
        {
            var launched = await _thirdPartyLauncherService.LaunchAsync(WellKnownThirdParty.WhatsAppApp);
            if (!launched)
            {
                await _thirdPartyLauncherService.LaunchAsync(WellKnownThirdParty.WhatsAppWebsite);
            }
        }
    }
}
