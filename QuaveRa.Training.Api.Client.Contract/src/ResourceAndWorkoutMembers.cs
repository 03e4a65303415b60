/*
 * Extends partial contract classes with extra properties, each mapped by Newtonsoft.Json to a
 * camelCase key. Every property ignores nulls: a null value is left out when serializing, and a
 * JSON null is skipped when deserializing, which leaves the property at its default. The Required
 * setting decides whether a missing key is an error.
 */
namespace QuaveRa.Training.Api.Client.Contracts
{
    // Members the app reads and writes on these contracts that the generated pieces lack.
    public partial class ResourceMetadataData
    {
        /// <summary>
        /// Required.Default lets the key be absent, and the list then stays null, so readers must
        /// handle a null list as well as an empty one.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("bodyPartCategories", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<BodyPartCategoryData> BodyPartCategories { get; set; }

        [global::Newtonsoft.Json.JsonProperty("favouriteClasses", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public FavouriteClassesData FavouriteClasses { get; set; }
    }

    public partial class BodyPartCategoryData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("heroImageName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HeroImageName { get; set; }

        [global::Newtonsoft.Json.JsonProperty("workoutImageName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WorkoutImageName { get; set; }
    }

    public partial class FavouriteClassesData
    {
        [global::Newtonsoft.Json.JsonProperty("heroImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HeroImageUrl { get; set; }
    }

    public partial class TrainingPlanMemberWorkoutData
    {
        /// <summary>
        /// Required.AllowNull makes the key mandatory when deserializing. A payload without
        /// durationInSeconds fails, while "durationInSeconds": null is accepted and leaves the
        /// value null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("durationInSeconds", Required = global::Newtonsoft.Json.Required.AllowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.AllowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("selectedGoalId", Required = global::Newtonsoft.Json.Required.AllowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SelectedGoalId { get; set; }

        /// <summary>
        /// A non-nullable int is never null, so Ignore never drops it on output and 0 is written.
        /// An absent key or a JSON null both leave it at 0; for example, {"position": 3} gives
        /// WeekNumber 0 and Position 3.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("weekNumber", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int WeekNumber { get; set; }

        [global::Newtonsoft.Json.JsonProperty("position", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Position { get; set; }
    }

    public partial class VideoMemberVideoViewedData
    {
        /// <summary>
        /// Name must be present in the JSON, though it may be null; the update type below follows
        /// the same rule.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.AllowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    }

    public partial class VideoMemberVideoViewedUpdateData
    {
        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.AllowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
