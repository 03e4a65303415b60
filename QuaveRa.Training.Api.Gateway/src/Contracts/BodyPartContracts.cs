namespace QuaveRa.Training.Api.Gateway
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// A tag of the training content, such as a body part: its id and display name.
    /// </summary>
    public class FitnessTagData
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class BodyPartWorkoutsData
    {
        [JsonProperty("workouts")]
        public List<WorkoutSummaryData> Workouts { get; set; }
    }

    /// <summary>
    /// A workout of a body part; FitnessLevel is one of "Absolute Beginner", "Beginner",
    /// "Intermediate" and "Advanced".
    /// </summary>
    public class WorkoutSummaryData
    {
        [JsonProperty("schemaId")]
        public string SchemaId { get; set; }

        [JsonProperty("workoutName")]
        public string WorkoutName { get; set; }

        [JsonProperty("bodyParts")]
        public List<string> BodyParts { get; set; }

        [JsonProperty("durationInSeconds")]
        public int? DurationInSeconds { get; set; }

        [JsonProperty("totalExercises")]
        public int? TotalExercises { get; set; }

        [JsonProperty("averageKiloCalories")]
        public int? AverageKiloCalories { get; set; }

        [JsonProperty("fitnessLevel")]
        public string FitnessLevel { get; set; }
    }

    /// <summary>
    /// An individual workout the member completed.
    /// </summary>
    public class MemberCompletedIndividualWorkoutData
    {
        [JsonProperty("workoutId")]
        public string WorkoutId { get; set; }

        [JsonProperty("bodyPartId")]
        public string BodyPartId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("durationInSeconds")]
        public int? DurationInSeconds { get; set; }

        [JsonProperty("completedOn")]
        public LocalDateTime CompletedOn { get; set; }
    }
}
