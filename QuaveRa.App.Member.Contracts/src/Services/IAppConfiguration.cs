/*
 * Exposes read-only app settings: service base URLs, SDK keys, social app package names and links,
 * prompt thresholds, promo dates and timing values. Dates use NodaTime LocalDate and time spans
 * use NodaTime Duration, so callers get calendar dates with no time zone and elapsed times with no
 * unit guesswork.
 */
using NodaTime;
using System.Collections.Generic;

namespace QuaveRa.App.Member.Contracts.Services
{
    /// <summary>
    /// Provides a configuration interface for each platform's unit and UI tests.
    /// </summary>
    public interface IAppConfiguration
    {
        LocalDate AchievementsStartDate { get; }
        int ActivityReportDaysAvailable { get; }
        string AppCenterAndroidAppSecret { get; }
        string AppCenteriOSAppSecret { get; }
        /// <summary>
        /// The three AppStoreFeedback settings and the three PushNotificationOptInPrompt settings
        /// below share one shape: a buffer in minutes, a minimum count of distinct days and a
        /// minimum session count.
        /// </summary>
        int AppStoreFeedbackAppSessionBufferMinutes { get; }
        int AppStoreFeedbackMinimumDistinctDays { get; }
        int AppStoreFeedbackMinimumSessionCount { get; }
        string BrandHttpHeader { get; }
        string BrazeAndroidAppKey { get; }
        string BrazeEndpoint { get; }
        string BrazeiOSAppKey { get; }
        int BrazeMinimumTriggerTimeSeconds { get; }
        string CompanyName { get; }
        int ConfirmUnfreezeMaxPollingCount { get; }
        string CustomerApiBaseUrl { get; }
        /// <summary>
        /// A NodaTime Duration, so the adjustment may be negative as well as positive.
        /// </summary>
        Duration DateTimeAdjustment { get; }
        string Environment { get; }
        string FacebookAndroidPackageName { get; }
        string FacebookAppUrl { get; }
        string FacebookWebsiteUrl { get; }
        string HelpCentrePath { get; }
        string IdentityServerBaseUrl { get; }
        string InstagramAndroidPackageName { get; }
        string InstagramAppUrl { get; }
        string InstagramWebsiteUrl { get; }
        string LiveChatServerUrl { get; }
        int MaxSleepDisabledMinutes { get; }
        string MemberServicesEmailAddress { get; }
        string MemberServicesPhoneNumber { get; }
        string MessengerAndroidPackageName { get; }
        string MessengerAppUrl { get; }
        int MultiGymAccessNumberOfGyms { get; }
        string PremiumUpgradeCost { get; }
        int PushNotificationOptInPromptAppSessionBufferMinutes { get; }
        int PushNotificationOptInPromptMinimumDistinctDays { get; }
        int PushNotificationOptInPromptMinimumSessionCount { get; }
        /// <summary>
        /// Both QR code timings are Durations rather than raw integers, so callers need no unit
        /// conversion.
        /// </summary>
        Duration QrCodeRequestTimeout { get; }
        Duration QrCodeRetryDelay { get; }
        string RayGunApiKey { get; }
        string ReviewUrlApple { get; }
        string ReviewUrlGoogle { get; }
        string ShopBaseUrl { get; }
        int ShowAchievementTileMaxDays { get; }
        /// <summary>
        /// Holds integer gym ids, the same id type that
        /// ICachedClassesClient.InvalidateClassesForGymsAsync takes.
        /// </summary>
        List<int> StaffOnlyGymIds { get; }
        string TrainingApiBaseUrl { get; }
        string TwitterAndroidPackageName { get; }
        string TwitterAppUrl { get; }
        string TwitterWebsiteUrl { get; }
        string WebSiteAuthTokenUrl { get; }
        string WebSiteBaseUrl { get; }
        /// <summary>
        /// The welcome advert promo window is bounded by two LocalDate values that have no
        /// time-of-day part.
        /// </summary>
        LocalDate WelcomeAdvertPromoEnd { get; }
        LocalDate WelcomeAdvertPromoStart { get; }
        string WhatsAppAndroidPackageName { get; }
        string WhatsAppAppUrl { get; }
        string WhatsAppWebsiteUrl { get; }
    }
}
