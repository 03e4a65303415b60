/*
 * Exposes named web addresses as properties that look up a fixed key in the URL service's
 * translated map on every access, so they follow whatever map the service currently holds. A key
 * missing from the map, or no map loaded at all, raises UrlMissingException instead of returning
 * null, so reading a property before the URLs are loaded throws.
 */
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.Urls
{
    public class UrlProvider : IUrlProvider
    {
        private readonly IUrlService _urlService;

        /// <summary>
        /// Property names differ from their keys (ForgottenPinUrl reads Auth_forgotten_password,
        /// for example), so search by key when tracing a value.
        /// </summary>
        public string AccountCancelUrl => GetValue("Account_cancel");
        public string AppStoreUrl => GetValue("Cms_app_download");
        public string AuthBaseUrl => GetValue("Auth_base_url");
        public string AuthRedirectUrl => GetValue("Auth_login_with_token");
        public string BlogUrl => GetValue("Blog");
        public string EquipmentUrl => GetValue("Equipment");
        public string ForgottenPinUrl => GetValue("Auth_forgotten_password");
        public string FreezeSuccessfullyScheduledUrl => GetValue("Account_freeze_complete_redirect");
        public string GymUrl => GetValue("Cms_gym_by_id");
        public string GymsUrl => GetValue("Gyms_find");
        public string HelpCentreFreezingOrEndingUrl => GetValue("Cms_help_centre_freeze_or_ending");
        public string HelpCentreUrl => GetValue("Cms_help_centre");
        public string LiveChatServerUrl => GetValue("LiveChat_provider_mitel");
        public string MemberBenefitsUrl => GetValue("MemberBenefits");
        public string MemberDashboardUrl => GetValue("Account_member_dashboard");
        public string MemberJoinUrl => GetValue("Join_join");
        public string MemberProfileUrl => GetValue("Account_member_profile");
        public string PersonalTrainersUrl => GetValue("PersonalTrainers");
        public string RejoinCompletedUrl => GetValue("Account_rejoin_complete_redirect");
        public string ShopUrl => GetValue("Shop");
        public string WebsiteUrl => GetValue("Site_home");

        public UrlProvider(IUrlService urlService)
        {
            _urlService = urlService;
        }

        private string GetValue(string key)
        {
            // Urls is checked for null first, so an unloaded map surfaces as UrlMissingException
            // rather than a null reference error.
            if (_urlService.Urls != null && _urlService.Urls.TranslatedUrls.TryGetValue(key, out var value))
                return value;

            throw new UrlMissingException();
        }
    }
}
