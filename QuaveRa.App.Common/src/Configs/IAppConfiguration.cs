/*
 * Contract for the app-wide settings object. It combines per-feature sections with top-level
 * values such as API base URLs, brand lists, contact details and promotion dates. Each feature
 * section is typed as its concrete class, not its interface. Dates and time spans use NodaTime
 * types rather than DateTime. ClearConfigurationLists is the only method; every other member is a
 * read-write property.
 */
using System.Collections.Generic;
using NodaTime;
using QuaveRa.App.Common.Configs.DataModels.Achievements;
using QuaveRa.App.Common.Configs.DataModels.AppCenter;
using QuaveRa.App.Common.Configs.DataModels.AppStoreFeedbackPrompt;
using QuaveRa.App.Common.Configs.DataModels.Booking;
using QuaveRa.App.Common.Configs.DataModels.Braze;
using QuaveRa.App.Common.Configs.DataModels.Buddies;
using QuaveRa.App.Common.Configs.DataModels.IdentityServer;
using QuaveRa.App.Common.Configs.DataModels.LiveChat;
using QuaveRa.App.Common.Configs.DataModels.PushNotificationOptInPrompt;
using QuaveRa.App.Common.Configs.DataModels.QrCode;
using QuaveRa.App.Common.Configs.DataModels.SocialMedia;
using QuaveRa.App.Common.Configs.DataModels.Store;

namespace QuaveRa.App.Common.Configs
{
    public interface IAppConfiguration
    {
        AchievementsConfig Achievements { get; set; }

        /// <summary>
        /// A NodaTime LocalDate: a calendar date with no time of day and no time zone.
        /// </summary>
        LocalDate AchievementsStartDate { get; set; }

        AppCenterConfig AppCenter { get; set; }

        AppStoreFeedbackPromptConfig AppStoreFeedbackPrompt { get; set; }

        BookingConfig Booking { get; set; }

        BrazeConfig Braze { get; set; }

        BuddiesConfig Buddies { get; set; }

        List<string> Brands { get; set; }

        string CompanyName { get; set; }

        string ConfigCatSdkKey { get; set; }

        string CustomerApiBaseUrl { get; set; }

        /// <summary>
        /// A NodaTime Duration, which can be negative as well as positive.
        /// </summary>
        Duration DateTimeAdjustment { get; set; }

        string DeepLinkSchemeUrl { get; set; }

        string DefaultGroupBrand { get; set; }

        string Environment { get; set; }

        /// <summary>
        /// A list of culture strings, not a single CultureInfo.
        /// </summary>
        List<string> DateFormatCulture { get; set; }

        /// <summary>
        /// A plain int rather than a DayOfWeek value.
        /// </summary>
        int FirstDayOfWeek { get; set; }

        IdentityServerConfig IdentityServer { get; set; }

        LiveChatConfig LiveChat { get; set; }

        string MemberServicesEmailAddress { get; set; }

        string MemberServicesPhoneNumber { get; set; }

        int MaxSleepDisabledMinutes { get; set; }

        int MultiGymAccessNumberOfGyms { get; set; }

        List<string> PremiumBenefits { get; set; }

        PushNotificationOptInPromptConfig PushNotificationOptInPrompt { get; set; }

        QrCodeConfig QrCode { get; set; }

        int SessionHistoryWeekRange { get; set; }

        int ShowAchievementTileMaxDays { get; set; }

        SocialMediaConfig SocialMedia { get; set; }

        string ShopBaseUrl { get; set; }

        StoreConfig Store { get; set; }

        List<int> StaffOnlyGymIds { get; set; }

        string TrainingApiBaseUrl { get; set; }

        string WebSiteBaseUrl { get; set; }

        LocalDate WelcomeAdvertPromoEnd { get; set; }

        LocalDate WelcomeAdvertPromoStart { get; set; }

        List<string> WelcomeBenefits { get; set; }

        /// <summary>
        /// The List-typed properties are Brands, DateFormatCulture, PremiumBenefits,
        /// StaffOnlyGymIds and WelcomeBenefits; which of them are cleared is up to each
        /// implementation.
        /// </summary>
        void ClearConfigurationLists();
    }
}
