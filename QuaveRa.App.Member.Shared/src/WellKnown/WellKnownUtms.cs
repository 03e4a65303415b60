/*
 * Internal UTM values for app links: the utm_ query parameter names, a fixed source and medium, a
 * fallback content value, and per-page content strings in nested classes. Nested values mix casing
 * and word order freely, so use the constant rather than its text.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    internal static class WellKnownUtms
    {
        public const string AppRedirectMedium = "app_redirect";

        /// <summary>
        /// _cta should only appear once for cta
        /// </summary>
        public const string CtaSuffix = "_cta";

        /// <summary>
        /// "QuaveRa_App" keeps its capitals, while AppRedirectMedium, "app_redirect", is all lower
        /// case.
        /// </summary>
        public const string QuaveRaAppSource = "QuaveRa_App";

        public const string UnknownContent = "Unknown";

        public const string UtmCampaign = "utm_campaign";

        public const string UtmContent = "utm_content";

        public const string UtmMedium = "utm_medium";

        public const string UtmSource = "utm_source";

        /// <summary>
        /// Both AccountPage values already end in "_cta", as do HomePage's GuestJoin, Rejoin and
        /// RestartDirectDebit and WelcomePage's Join and Rejoin, so appending CtaSuffix to them
        /// would give "_cta_cta". WelcomePage.DayPass has "_cta" mid-string, before "_gyms".
        /// </summary>
        internal static class AccountPage
        {
            public const string BringABuddyUpgradeButton = "bring_a_buddy_page_upgrade_cta";
            public const string FindAGym = "Accountpage_find_gym_cta";
        }

        internal static class ActivityPage
        {
            public const string ExtraBanner = "Classpage_banner_premium_membership_summarypage";
        }

        /// <summary>
        /// Every value here starts with "Your_gym_membership_"; the two banners and the two
        /// membership type upgrade buttons also end in "_summarypage".
        /// </summary>
        internal static class GymMembershipPage
        {
            public const string ChangeGymButton = "Your_gym_membership_change_homegym";
            public const string CoreBanner = "Your_gym_membership_banner_core_membership_summarypage";
            public const string CoreMembershipTypeUpgradeButton = "Your_gym_membership_change_core_membership_summarypage";
            public const string FreezeMembershipButton = "Your_gym_membership_freeze";
            public const string PremiumBanner = "Your_gym_membership_banner_premium_membership_summarypage";
            public const string PremiumMembershipTypeUpgradeButton = "Your_gym_membership_change_premium_membership_summarypage";
        }

        internal static class HomePage
        {
            public const string CoreUpgradeTile = "Homepage_tile_core_membership_summarypage";
            public const string DaypassJoinTile = "Homepage_tile_daypass_join_membership_summarypage";
            public const string GuestJoin = "dashboard_guestjoin_cta";
            public const string PersonalTrainerTile = "Homepage_personal_trainer_tile";
            public const string PremiumUpgradeTile = "Homepage_tile_premium_membership_summarypage";
            public const string Rejoin = "dashboard_rejoin_cta";
            public const string RestartDirectDebit = "hiddencanx_cta";
        }
        internal static class WelcomePage
        {
            public const string DayPass = "welcomepage_join_cta_gyms";
            public const string Join = "welcomepage_rejoin_join_cta";
            public const string Rejoin = "welcomepage_rejoin_cta";
        }

        /// <summary>
        /// Lower-case value, unlike HomePage.PersonalTrainerTile, which starts "Homepage_".
        /// </summary>
        internal static class WorkoutPage
        {
            public const string PersonalTrainer = "workout_tab_personal_trainer_link";
        }
    }
}
