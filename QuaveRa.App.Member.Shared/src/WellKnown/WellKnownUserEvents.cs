/*
 * Defines the tracked user events as static UserEventType values. Each pairs an event name string
 * with an EventType category: Viewed, UserInteraction for actions such as cancelling a class,
 * sending feedback or tapping a dashboard tile, or Other for streak changes. Regions group the
 * events by app area. Callers refer to an event through its field rather than repeating the
 * string.
 */
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;

namespace QuaveRa.App.Member.Shared.WellKnown
{
    /// <summary>
    /// The class is not static, but all of its members are static fields, so there is no instance
    /// state.
    /// </summary>
    public class WellKnownUserEvents
    {
        #region My Bookings

        public static readonly UserEventType ClassCancelled =
            new UserEventType("class_cancelled", EventType.UserInteraction);

        #endregion

        #region Class Details

        public static readonly UserEventType ActivityViewed =
            new UserEventType("activity_viewed", EventType.Viewed);

        #endregion

        #region App QR Code

        /// <summary>
        /// Event names are kept exactly as written, including mixed case such as app_PIN_viewed.
        /// The string, not the field name, is the event's name.
        /// </summary>
        public static readonly UserEventType AppPinViewed =
            new UserEventType("app_PIN_viewed", EventType.Viewed);

        public static readonly UserEventType AppQrCodeViewed =
            new UserEventType("app_QRcode_viewed", EventType.Viewed);

        #endregion

        #region App Menu

        public static readonly UserEventType AppUpgradeViewed =
            new UserEventType("app_upgrade_viewed", EventType.Viewed);
        public static readonly UserEventType AppPreferencesViewed =
            new UserEventType("app_preferences_viewed", EventType.Viewed);
        public static readonly UserEventType AppHelpCentreViewed =
            new UserEventType("app_help_centre_viewed", EventType.Viewed);
        public static readonly UserEventType AppFeedbackSent =
            new UserEventType("app_feedback_sent", EventType.UserInteraction);

        #endregion

        #region New Navigation App Events

        /// <summary>
        /// Field names and strings differ in places: AppInboxOpened carries app_inbox_viewed, and
        /// the session fields below carry app_activity_ names.
        /// </summary>
        public static readonly UserEventType AppBookingsClassesViewed =
            new UserEventType("app_bookings_classed_viewed", EventType.Viewed);
        public static readonly UserEventType AppInboxOpened =
            new UserEventType("app_inbox_viewed", EventType.Viewed);
        public static readonly UserEventType AppTrainingViewed =
            new UserEventType("app_training_viewed", EventType.Viewed);
        public static readonly UserEventType AppAccountViewed =
            new UserEventType("app_account_viewed", EventType.Viewed);

        #endregion

        #region Shared App Tab events

        public static readonly UserEventType AppYouFeedViewed =
            new UserEventType("app_you_feed_viewed", EventType.Viewed);
        public static readonly UserEventType AppYouHealthViewed =
            new UserEventType("app_you_health_viewed", EventType.Viewed);
        public static readonly UserEventType AppYouGymViewed =
            new UserEventType("app_you_gym_viewed", EventType.Viewed);

        #endregion

        #region Bookings

        public static readonly UserEventType AppBookingsBookedViewed =
            new UserEventType("app_bookings_booked_viewed", EventType.Viewed);
        public static readonly UserEventType AppSessionOverviewViewed =
            new UserEventType("app_activity_overview_viewed", EventType.Viewed);
        public static readonly UserEventType AppSessionAchievementBadgesViewed =
            new UserEventType("app_activity_achievements_viewed", EventType.Viewed);

        #endregion

        #region Media Casting

        /// <summary>
        /// Categorized as Viewed rather than UserInteraction.
        /// </summary>
        public static readonly UserEventType MediaCastingApple =
            new UserEventType("media_casting_apple", EventType.Viewed);

        #endregion
        
        #region Dashboard Events

        public static readonly UserEventType DashboardTileTapped =
            new UserEventType("dashboard_tile_tapped", EventType.UserInteraction);

        #endregion

        #region Streaks

        /// <summary>
        /// All five streak events use EventType.Other, unlike the view and interaction events
        /// above.
        /// </summary>
        public static readonly UserEventType StreakPreliminaryStarted =
            new UserEventType("streak_preliminary_started", EventType.Other);
        public static readonly UserEventType StreakLengthIncreased =
            new UserEventType("streak_length_increased", EventType.Other);
        public static readonly UserEventType StreakMilestoneReached =
            new UserEventType("streak_milestone_reached", EventType.Other);
        public static readonly UserEventType StreakAtRisk =
            new UserEventType("streak_at_risk", EventType.Other);
        public static readonly UserEventType StreakLost =
            new UserEventType("streak_lost", EventType.Other);
        #endregion
    }
}
