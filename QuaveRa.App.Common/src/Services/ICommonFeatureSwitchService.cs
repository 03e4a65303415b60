/*
 * Read-only feature switches shared across the app. Seven Enable…Tracking flags are named after
 * ITrackingAppCenterService's Track methods; there is also a tracking log flag, a push
 * notifications flag, two display flags for debug info and browser URLs, and a translation error
 * alert flag.
 */
namespace QuaveRa.App.Common.Services
{
    public interface ICommonFeatureSwitchService
    {
        bool EnableTrackingLog { get; }

        bool EnableViewTracking { get; }

        bool EnableStateTracking { get; }

        bool EnablePushNotificationTracking { get; }

        bool EnableInteractionTracking { get; }

        bool EnableCommandTracking { get; }

        bool EnableErrorTracking { get; }

        bool EnableBrowserUrlTracking { get; }

        bool EnablePushNotifications { get; }

        bool ShowPushNotificationDebugInfo { get; }

        bool ShowEmbeddedBrowserUrl { get; }

        bool AlertOnTranslationErrors { get; }
    }
}
