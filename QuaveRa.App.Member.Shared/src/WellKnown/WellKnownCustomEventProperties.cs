/*
 * Property keys for custom tracking events; most are PascalCase, but the two streak keys are
 * snake_case.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownCustomEventProperties
    {
        public const string Campaign = "Campaign";

        public const string Content = "Content";

        public const string CurrentScreen = "CurrentScreen";

        public const string EventConfidenceLevel = "EventConfidenceLevel";

        public const string FinalUrl = "FinalUrl";

        public const string InitialUrl = "InitialUrl";

        public const string IsClosedManually = "IsClosedManually";

        public const string IsInterrupted = "IsInterrupted";

        public const string Language = "Language";

        public const string TrackingId = "TrackingId";

        public const string VideoId = "VideoId";

        public const string WatchedSeconds = "WatchedSeconds";

        public const string DurationSeconds = "DurationSeconds";

        /// <summary>
        /// Not the same string as WellKnownUserEventProperties.BodyPartId, which is "bodypart_id";
        /// the two classes are not interchangeable.
        /// </summary>
        public const string BodyPartId = "BodyPartId";
        
        public const string RecipeId = "RecipeId";

        public const string UrlDiscoveryServiceKey = "UrlDiscoveryServiceKey";

        /// <summary>
        /// Likewise differs from WellKnownUserEventProperties.WorkoutId, which is "workout_id".
        /// </summary>
        public const string WorkoutId = "WorkoutId";

        /// <summary>
        /// Same text as WellKnownUserCustomAttributes.StreakLength, and the next key matches its
        /// StreakMilestone, so either constant yields the same key.
        /// </summary>
        public const string StreakLength = "streak_length";

        public const string StreakMilestone = "streak_milestone";
    }
}
