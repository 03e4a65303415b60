/*
 * A mutable settings object that a configuration binder fills by property name. The lists are the
 * part that needs care. ClearConfigurationLists has to run before each rebind, so that a rebuild
 * replaces the list contents instead of piling new items on top of the old ones. DateFormatCulture
 * and StaffOnlyGymIds start as empty lists. The other lists and the config sections stay null
 * until something is bound to them.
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
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Configs
{
    /// <summary>
    /// The app's settings, filled by AppConfigurationBuilder from the embedded JSON and the
    /// environment.
    /// </summary>
    public class AppConfiguration : IAppConfiguration
    {
        public AchievementsConfig Achievements { get; set; }

        /// <summary>
        /// A NodaTime LocalDate holds only a calendar date, with no time of day or time zone.
        /// </summary>
        public LocalDate AchievementsStartDate { get; set; }

        public AppCenterConfig AppCenter { get; set; }

        public AppStoreFeedbackPromptConfig AppStoreFeedbackPrompt { get; set; }

        public BookingConfig Booking { get; set; }

        public BrazeConfig Braze { get; set; }

        public BuddiesConfig Buddies { get; set; }

        public List<string> Brands { get; set; }

        public string CompanyName { get; set; }

        public string ConfigCatSdkKey { get; set; }

        public string CustomerApiBaseUrl { get; set; }

        /// <summary>
        /// A NodaTime Duration is a fixed length of elapsed time, and it can be negative.
        /// </summary>
        public Duration DateTimeAdjustment { get; set; }

        public string DeepLinkSchemeUrl { get; set; }

        public string DefaultGroupBrand { get; set; }

        public string Environment { get; set; }

        /// <summary>
        /// This starts as an empty list rather than null, so readers can enumerate it before any
        /// binding.
        /// </summary>
        public List<string> DateFormatCulture { get; set; } = new List<string>();

        public int FirstDayOfWeek { get; set; }

        public IdentityServerConfig IdentityServer { get; set; }

        public LiveChatConfig LiveChat { get; set; }

        public string MemberServicesEmailAddress { get; set; }

        public string MemberServicesPhoneNumber { get; set; }

        public int MaxSleepDisabledMinutes { get; set; }

        public int MultiGymAccessNumberOfGyms { get; set; }

        public List<string> PremiumBenefits { get; set; }

        public PushNotificationOptInPromptConfig PushNotificationOptInPrompt { get; set; }

        public QrCodeConfig QrCode { get; set; }

        public int SessionHistoryWeekRange { get; set; }

        public int ShowAchievementTileMaxDays { get; set; }

        public SocialMediaConfig SocialMedia { get; set; }

        public string ShopBaseUrl { get; set; }

        public StoreConfig Store { get; set; }

        /// <summary>
        /// Gym ids are held as ints, so the bound values must parse as whole numbers or binding
        /// fails for this entry.
        /// </summary>
        public List<int> StaffOnlyGymIds { get; set; } = new List<int>();

        public string TrainingApiBaseUrl { get; set; }

        public string WebSiteBaseUrl { get; set; }

        /// <summary>
        /// Like the start date below, this is a LocalDate, so the promo window is bounded by
        /// calendar dates only.
        /// </summary>
        public LocalDate WelcomeAdvertPromoEnd { get; set; }

        public LocalDate WelcomeAdvertPromoStart { get; set; }

        public List<string> WelcomeBenefits { get; set; }

        /// <summary>
        /// Empties each list in place rather than replacing it. The null-conditional calls skip any
        /// list, or any section holding one, that is still null because nothing has been bound to
        /// it yet.
        /// </summary>
        public void ClearConfigurationLists()
        {
            Brands?.Clear();
            DateFormatCulture?.Clear();
            PremiumBenefits?.Clear();
            StaffOnlyGymIds?.Clear();
            WelcomeBenefits?.Clear();
            // The one list inside a section; binding again would add to it too.
            Achievements?.Streaks?.MilestoneIntervalSequence?.Clear();
        }
    }
}
