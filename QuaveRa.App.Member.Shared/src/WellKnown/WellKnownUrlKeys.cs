/*
 * Key strings, not URLs. Most carry a group prefix such as Account_, Auth_, Cms_ or Join_, while
 * Blog, Equipment, MemberBenefits, PersonalTrainers and Shop are bare. Several field names differ
 * from their values, so search by value when tracing a key.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownUrlKeys
    {
        public const string AccountCancel = "Account_cancel";

        /// <summary>
        /// AppStore holds "Cms_app_download"; the field name is not the key.
        /// </summary>
        public const string AppStore = "Cms_app_download";

        public const string AuthBase = "Auth_base_url";

        public const string AuthLoginWithTokenRedirect = "Auth_login_with_token";

        public const string Blog = "Blog";

        public const string Equipment = "Equipment";
        
        public const string ForgottenPinPassword = "Auth_forgotten_password";

        /// <summary>
        /// FreezeSuccessfullyScheduled and RejoinCompleted both hold "_redirect" keys in the
        /// Account_ group.
        /// </summary>
        public const string FreezeSuccessfullyScheduled = "Account_freeze_complete_redirect";
        
        public const string Gym = "Cms_gym_by_id";

        public const string Gyms = "Gyms_find";
        
        public const string HelpCentreFreezingOrEnding = "Cms_help_centre_freeze_or_ending";
        
        public const string HelpCentre = "Cms_help_centre";

        public const string LiveChatServer = "LiveChat_provider_mitel";

        public const string MemberBenefits = "MemberBenefits";

        public const string MemberDashboard = "Account_member_dashboard";
        
        public const string MemberJoin = "Join_join";
        
        public const string MemberProfile = "Account_member_profile";
        
        public const string PersonalTrainers = "PersonalTrainers";
        
        public const string RejoinCompleted = "Account_rejoin_complete_redirect";

        public const string Shop = "Shop";

        public const string Website = "Site_home";
    }
}
