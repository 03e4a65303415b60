/*
 * Property names for user events, all in lower snake_case and grouped by prefixes such as class_,
 * gym_, home_workout_, fitness_level_, training_goal_ and workout_. Most values are the field name
 * written in snake_case.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownUserEventProperties
    {
        /// <summary>
        /// "bodypart_id" joins body and part with no underscore, and it differs from
        /// WellKnownCustomEventProperties.BodyPartId.
        /// </summary>
        public const string BodyPartId = "bodypart_id";

        public const string ClassCategory = "class_category";

        public const string ClassDate = "class_date";

        public const string ClassDescription = "class_description";

        public const string ClassDuration = "class_duration";

        public const string ClassEstimatedCalories = "class_estimated_calories";

        public const string ClassName = "class_name";

        public const string ClassTime = "class_time";

        public const string FitnessLevelId = "fitness_level_id";

        public const string FitnessLevelName = "fitness_level_name";

        public const string GymArea = "gym_area";

        public const string GymId = "gym_id";
        
        public const string ClassInstructor = "class_instructor";

        public const string GymName = "gym_name";

        public const string HomeWorkoutCategory = "home_workout_category";

        public const string HomeWorkoutDifficulty = "home_workout_difficulty";

        public const string HomeWorkoutDuration = "home_workout_duration";

        public const string HomeWorkoutTarget = "home_workout_target";

        public const string HomeWorkoutName = "home_workout_name";

        public const string LoginFailReason = "login_fail_reason";

        public const string TrainingGoalId = "training_goal_id";

        public const string TrainingGoalName = "training_goal_name";

        public const string WorkoutDuration = "workout_duration";

        public const string WorkoutFrequency = "workout_frequency";

        /// <summary>
        /// Differs from WellKnownCustomEventProperties.WorkoutId, which is "WorkoutId".
        /// </summary>
        public const string WorkoutId = "workout_id";

        public const string WorkoutTitle = "workout_title";

        /// <summary>
        /// CampaignName holds "tile_campaign_name", whose tile_ prefix the field name lacks.
        /// </summary>
        public const string CampaignName = "tile_campaign_name";
    }
}
